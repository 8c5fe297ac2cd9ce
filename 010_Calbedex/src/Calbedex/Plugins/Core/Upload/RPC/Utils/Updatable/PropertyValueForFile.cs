/*
 * Pairs a file's GUID string with a KeyValueRpc_IdObject. Both are fixed at construction and
 * exposed read-only, and neither argument is checked for null or empty.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

#nullable disable
namespace Calbedex.Plugins.Core.Upload.RPC.Utils.Updatable;

internal class PropertyValueForFile
{
  private readonly string _fileGuid;
  private readonly KeyValueRpc_IdObject _keyValueRpcIdObject;

  public PropertyValueForFile(string fileGuid, KeyValueRpc_IdObject keyValueRPC_IDObject)
  {
    this._fileGuid = fileGuid;
    this._keyValueRpcIdObject = keyValueRPC_IDObject;
  }

  public string FileGuid => this._fileGuid;

  public KeyValueRpc_IdObject KeyValueRPC_IDObject => this._keyValueRpcIdObject;
}
