using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

public enum MessageIcon
{
  None = 0,
  Error = 16, // 0x00000010
  Hand = 16, // 0x00000010
  Stop = 16, // 0x00000010
  Question = 32, // 0x00000020
  Exclamation = 48, // 0x00000030
  Warning = 48, // 0x00000030
  Asterisk = 64, // 0x00000040
  Information = 64, // 0x00000040
}
public interface IProjectSession : IEnvironmentInfo
{
  bmc GetDocument();

  cbj GetState();

  aqr GetViewer();

  aul GetSelection();

  void SubscribeSaved(System.EventHandler<ResultEventArgs> handler);

  void UnsubscribeSaved(System.EventHandler<ResultEventArgs> handler);

  void SubscribeClosed(System.EventHandler<System.EventArgs> handler);

  void UnsubscribeClosed(System.EventHandler<System.EventArgs> handler);

  void SubscribeChanged(System.EventHandler<hr> handler);

  void UnsubscribeChanged(System.EventHandler<hr> handler);

  void Refresh();

  void Attach(bdf binding);

  void Detach(bdf binding);

  void Close();
}
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000300030000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface IComStream
{
  uint Read([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] buffer, uint size);

  void Seek(long offset, uint origin, nint newPosition);
}
sealed class FileRecord : bez
{
  public string FileId;
  public string FileName;
  public DateTime UpdatedDate;
  public long DisciplineId;
}
interface INativeBuffer : IStreamBuffer
{
  void SetRange(uint first, uint second, uint third, uint fourth);

  uint Compute(uint[] values);

  void Release(uint value);
}
[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
delegate int NativeCallback(out uint value);
[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
delegate int NativeEnumCallback(pq item, ref FileInfoBuffer info);
enum TypeKind
{
  Class,
  Enum,
}
interface IActionRegistry
{
  void Register(string key, Action action);

  void Unregister(string key, Action action);

  void Clear();
}
struct HandlePair
{
  private readonly uint value;
  private readonly nint handle;
}
public enum ViewKind
{
  None,
  View,
  Drawing,
  Model,
  IFC,
}
interface IPointCloudService
{
  BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingData GetProcessingData(string id);

  BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingNode GetProcessingNode(string id);

  void ReadPoints(ju source, Action<byte[], int, int> onData, string path, ref byte[] buffer, ref byte[] scratch);
}
public interface IUploadCallbacks
{
  void OnColumnAdded(PluginWeb_CustomColumn column);

  void OnButtonAdded(ICustomButtonProvider button);

  void SetBusy(bool busy);
}
[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
interface IItemClient
{
  System.Collections.Generic.ICollection<afb> GetItems(string id, int? skip, int? take);

  Task<System.Collections.Generic.ICollection<afb>> GetItemsAsync(string id, int? skip, int? take, CancellationToken cancellationToken);

  System.Collections.Generic.ICollection<afb> PostItems(string id, System.Collections.Generic.IEnumerable<afb> items, bool? overwrite);

  Task<System.Collections.Generic.ICollection<afb>> PostItemsAsync(string id, System.Collections.Generic.IEnumerable<afb> items, bool? overwrite, CancellationToken cancellationToken);

  ClientContext GetItem(string id);

  Task<ClientContext> GetItemAsync(string id, CancellationToken cancellationToken);
}
interface IMappingService
{
  List<PluginWeb_File> GetMappingFiles();

  List<KeyValueRpc_IdString> GetSourceProperties();

  List<KeyValueRpc_IdString> GetTargetProperties();

  List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileIds, string propertyName, BuildingBaseId buildingId);

  List<KeyValueRpc_IdString> GetSavedMappings();

  List<KeyValueRpc_IdString> GetSavedUserInputMappings();

  bool RevertMappingToInitialState();
}
sealed class ToggleEventArgs : System.EventArgs
{
  public bool HasChanges;
  public bool IsValid;
}
public enum PluginFeature
{
  Unknown,
  Comments,
  Upload,
  ClashDetection,
  ModelSelection,
  ModelValidation,
  PointCloud,
  Collab,
}
public interface ICustomButtonProvider
{
  PluginWeb_CustomButton GetButton();

  void ConfigureButton(ajf context, List<string> values);
}
interface IServiceLocator
{
  bwm ResolveBwm(afy request);

  ahn ResolveAhn(bzx request);

  ayj ResolveAyj(brq request);

  kc ResolveKc(ProjectFile request);

  FileBatchResponse ResolveBga(zt request);

  ahs ResolveAhs(cca request);

  ccn ResolveCcn(nv request);
}
enum AuthMethod
{
  NordeBexAuth = 1,
  ServiceToken = 2,
}
interface ILevelMapper
{
  List<PluginWeb_LevelMapping> MapLevels(List<BoxLevel> boxLevels, List<CalbedexLevel> levels);

  System.Text.StringBuilder BuildMappingReport(List<PluginWeb_LevelMapping> mappings, List<CalbedexLevel> levels, List<System.Collections.Generic.KeyValuePair<string, double>> elevations);
}
sealed class FileBatchResponse : bez
{
  public List<FileRecord> FileResponses;
}
interface IByteSink
{
  void Write(byte[] data);
}
interface IStreamCopier
{
  void Copy(System.IO.Stream source, System.IO.Stream target, long offset, long length, IByteRange progress);
}
interface IStreamWriter
{
  void WriteStream(System.IO.Stream stream);
}
interface IRecordValidator
{
  void Apply(bpc record);

  bool TryApply(bpc record, aud result);
}
[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
enum BuildRole
{
  [System.Runtime.Serialization.EnumMember(Value = "Build_Admin")] Build_Admin,
  [System.Runtime.Serialization.EnumMember(Value = "Build_Service")] Build_Service,
}
interface IRequestHandler
{
  auc Handle(fk request, List<bh> items);
}
[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
interface IFileClient
{
  System.Collections.Generic.ICollection<ClientContext> GetFiles(bool? includeDeleted);

  Task<System.Collections.Generic.ICollection<ClientContext>> GetFilesAsync(bool? includeDeleted, CancellationToken cancellationToken);

  ClientContext CreateFile(ClientContext body);

  Task<ClientContext> CreateFileAsync(ClientContext body, CancellationToken cancellationToken);

  ClientContext GetFile(string id);

  Task<ClientContext> GetFileAsync(string id, CancellationToken cancellationToken);

  ClientContext UpdateFile(string id, ClientContext body);

  Task<ClientContext> UpdateFileAsync(string id, ClientContext body, CancellationToken cancellationToken);

  void DeleteFile(string id);

  Task DeleteFileAsync(string id, CancellationToken cancellationToken);

  ClientContext GetNewFile();

  Task<ClientContext> GetNewFileAsync(CancellationToken cancellationToken);
}
sealed class NameValuePair
{
  public string Title;
  public string Subtitle;
}
sealed class LanguageEntry : bmr
{
  public string LanguageID;
  public string LanguageValue;
  public Dictionary<string, string> Translations;
}
interface IAsyncProvider<T>
{
  Task<T> GetAsync();
}
sealed class PluginConfig
{
  public string Title;
  public string Description;
  public string Icon;
  public List<ceo> Entries;
  public axl Options;
}
