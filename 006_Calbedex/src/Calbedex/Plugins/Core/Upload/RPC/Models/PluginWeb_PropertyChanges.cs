/*
 * Pairs an identifier string with a list of key-value change entries as a plain get/set container;
 * both start null.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_PropertyChanges
    {
        private string _guid;
        private List<KeyValueRpc_IdObject> changes;

        public string Guid { get => _guid; set => _guid = value; }
        public List<KeyValueRpc_IdObject> Changes { get => changes; set => changes = value; }
    }
}
