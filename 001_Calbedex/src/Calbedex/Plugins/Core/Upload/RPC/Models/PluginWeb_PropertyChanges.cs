/*
 * Carries a GUID string together with its list of KeyValueRpc_IdObject changes.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_PropertyChanges
    {
        public string Guid { get; set; }
        public List<KeyValueRpc_IdObject> Changes { get; set; }
    }
}
