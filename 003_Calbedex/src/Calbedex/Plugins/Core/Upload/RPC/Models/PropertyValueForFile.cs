/*
 * Pairs a file's identifier string with one key/value RPC object; both are set once in the
 * constructor and cannot be reassigned.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PropertyValueForFile
    {
        public PropertyValueForFile(string fileGuid, KeyValueRpc_IdObject keyValueRPC_IDObject)
        {
            FileGuid = fileGuid;
            KeyValueRPC_IDObject = keyValueRPC_IDObject;
        }

        public string FileGuid { get; }

        public KeyValueRpc_IdObject KeyValueRPC_IDObject { get; }
    }
}
