/*
 * Immutable pairing of a file guid with one key-value RPC object, set once in the constructor and
 * exposed only through read-only properties.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	class PropertyValueForFile
	{
		private readonly string _fileGuid = null;
		private readonly KeyValueRpc_IdObject _keyValueRPC_IDObject = null;
		public PropertyValueForFile(string fileGuid, KeyValueRpc_IdObject keyValueRPC_IDObject)
		{
			_fileGuid					= fileGuid;
			_keyValueRPC_IDObject		= keyValueRPC_IDObject;
		}
		public string FileGuid { get { return _fileGuid; } }
		public KeyValueRpc_IdObject KeyValueRPC_IDObject { get { return _keyValueRPC_IDObject; } }
	}
}
