/*
 * Groups a list of id/object key-value changes under one GUID string. Both members are plain
 * get/set wrappers with no defaults, so Changes is null until it is assigned.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_PropertyChanges
{
    private string guid;

    private List<KeyValueRpc_IdObject> changes;

    public string Guid
    {
        get
        {
            return guid;
        }
        set
        {
            guid = value;
        }
    }

    public List<KeyValueRpc_IdObject> Changes
    {
        get
        {
            return changes;
        }
        set
        {
            changes = value;
        }
    }
}
