/*
 * Pairs a file's identifier string with a key-value object, set once through the constructor and
 * readable afterwards.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    using Calbedex.Plugins.Core.Client.Shared.Models;

    internal class PropertyValueForFile
    {
        /// <summary>
        /// Readonly: to pair another file or value, create a new instance.
        /// </summary>
        private readonly string fileGuid;
        private readonly KeyValueRpc_IdObject keyValueRPC_IDObject;

        public PropertyValueForFile(string fileGuid, KeyValueRpc_IdObject keyValueRPC_IDObject)
        {
            this.fileGuid = fileGuid;
            this.keyValueRPC_IDObject = keyValueRPC_IDObject;
        }

        public string FileGuid => fileGuid;

        public KeyValueRpc_IdObject KeyValueRPC_IDObject => keyValueRPC_IDObject;
    }
}
