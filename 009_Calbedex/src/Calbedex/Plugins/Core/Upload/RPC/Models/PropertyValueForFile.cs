/*
 * Pairs a file's identifier with a key-value object so they travel together as one read-only unit.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	using Calbedex.Plugins.Core.Client.Shared.Models;

	internal class PropertyValueForFile
	{
		private readonly string fileGuid;

		private readonly KeyValueRpc_IdObject keyValueRPC_IDObject;

		/// <summary>
		/// Both values are set only here and exposed through getter-only properties, so a pair
		/// cannot be changed after it is built.
		/// </summary>
		public PropertyValueForFile(string fileGuid, KeyValueRpc_IdObject keyValueRPC_IDObject)
		{
			this.fileGuid = fileGuid;
			this.keyValueRPC_IDObject = keyValueRPC_IDObject;
		}

		public string FileGuid => this.fileGuid;

		public KeyValueRpc_IdObject KeyValueRPC_IDObject => this.keyValueRPC_IDObject;
	}
}
