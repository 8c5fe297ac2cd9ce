/*
 * Pairs a file guid with a KeyValueRpc_IdObject. Both are set only by the constructor and stored
 * as passed, null included; there are no setters, so a pair keeps the same two references after
 * creation.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PropertyValueForFile
    {
        private readonly string n_fileGuid;
        private readonly KeyValueRpc_IdObject n_keyValueRpcIdObject;

        public PropertyValueForFile(string fileGuid, KeyValueRpc_IdObject keyValueRPC_IDObject)
        {
            n_fileGuid = fileGuid;
            n_keyValueRpcIdObject = keyValueRPC_IDObject;
        }

        public string FileGuid
        {
            get { return n_fileGuid; }
        }

        public KeyValueRpc_IdObject KeyValueRPC_IDObject
        {
            get { return n_keyValueRpcIdObject; }
        }
    }
}
