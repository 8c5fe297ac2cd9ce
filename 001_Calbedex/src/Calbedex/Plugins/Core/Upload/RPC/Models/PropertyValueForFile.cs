/*
 * Pairs a file's identifier with one key-value object, so the value stays tied to the file it
 * belongs to.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PropertyValueForFile
    {
        /// <summary>
        /// Both fields are readonly and there are no setters, so the pair is fixed once
        /// constructed.
        /// </summary>
        readonly string fileGuid;
        readonly KeyValueRpc_IdObject keyValueRPC_IDObject;
        public PropertyValueForFile(string fileGuid, KeyValueRpc_IdObject keyValueRPC_IDObject)
        {
            this.fileGuid = fileGuid;
            this.keyValueRPC_IDObject = keyValueRPC_IDObject;
        }

        public string FileGuid => fileGuid;

        public KeyValueRpc_IdObject KeyValueRPC_IDObject => keyValueRPC_IDObject;
    }
}
