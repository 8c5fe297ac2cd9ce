/*
 * Pairs a file identifier with one key/value object. Both are set once in the constructor, which
 * takes them as given with no null check, and they are read-only afterwards.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PropertyValueForFile
    {
        public PropertyValueForFile(string fileGuid, KeyValueRpc_IdObject keyValueRPC_IDObject)
        {
            this.fileGuid = fileGuid;
            this.keyValueRpcIdObject = keyValueRPC_IDObject;
        }

        private readonly string fileGuid;
        public string FileGuid
        {
            get => fileGuid;
        }

        private readonly KeyValueRpc_IdObject keyValueRpcIdObject;
        public KeyValueRpc_IdObject KeyValueRPC_IDObject
        {
            get => keyValueRpcIdObject;
        }
    }
}
