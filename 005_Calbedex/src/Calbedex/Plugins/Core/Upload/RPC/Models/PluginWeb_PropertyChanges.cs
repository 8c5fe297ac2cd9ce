/*
 * Groups a list of key/id change objects under one GUID string so that a batch of property edits
 * can be sent as a single unit.
 */
using Calbedex.Plugins.Core.Client.Build.Models;
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_PropertyChanges
    {
        string _guid;
        List<KeyValueRpc_IdObject> _changes;

        public string Guid { get => _guid; set => _guid = value; }
        public List<KeyValueRpc_IdObject> Changes { get => _changes; set => _changes = value; }
    }
}
