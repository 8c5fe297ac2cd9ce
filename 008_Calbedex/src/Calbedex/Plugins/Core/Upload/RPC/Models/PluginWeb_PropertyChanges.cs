/*
 * Pairs a string identifier with a list of id-keyed change entries. Both members are plain
 * wrappers with no defaults or checks, so either may be null.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_PropertyChanges
{
    private string _guid;
    private List<KeyValueRpc_IdObject> _changes;

    public string Guid
    {
        get { return _guid; }
        set { _guid = value; }
    }
    public List<KeyValueRpc_IdObject> Changes
    {
        get { return _changes; }
        set { _changes = value; }
    }
}
