/*
 * Pairs a file identifier with a key-value object; both are set once in the constructor and cannot
 * change afterwards.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PropertyValueForFile
    {
        /// <summary>
        /// Stores both arguments as given, without null checks.
        /// </summary>
        public PropertyValueForFile(string fileGuid, KeyValueRpc_IdObject keyValueRPC_IDObject)
        {
            FileGuid = fileGuid;
            KeyValueRPC_IDObject = keyValueRPC_IDObject;
        }

        public string FileGuid { get; }
        public KeyValueRpc_IdObject KeyValueRPC_IDObject { get; }
    }
}
