using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600300000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface INativeAccess
{
  void Bind(FileProperty property, nint value);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  int GetStream([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IComStream stream);
}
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
static partial class NativeCredentials
{
  [System.Runtime.InteropServices.DllImport("credui.dll", EntryPoint = "CredUIParseUserNameW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
  internal static extern NativeCredentials.ahv CredUIParseUserNameW(string userName, System.Text.StringBuilder user, int userMaxChars, System.Text.StringBuilder domain, int domainMaxChars);

  [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
  internal static extern bool CredDeleteW(string target, NativeCredentials.ahw type, int flags);

  [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
  internal static extern bool CredReadW(string target, NativeCredentials.ahw type, int reservedFlag, out nint credentialPtr);

  [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
  internal static extern bool CredWriteW([System.Runtime.InteropServices.In] ref NativeCredentials.NativeCredential credential, [System.Runtime.InteropServices.In] uint flags);

  [System.Runtime.InteropServices.DllImport("Advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
  internal static extern bool CredFree([System.Runtime.InteropServices.In] nint buffer);

  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
  internal struct NativeCredential
  {
    public uint Flags;
    public NativeCredentials.ahw Type;
    public nint TargetName;
    public nint Comment;
    public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
    public uint CredentialBlobSize;
    public nint CredentialBlob;
    public uint Persist;
    public uint AttributeCount;
    public nint Attributes;
    public nint TargetAlias;
    public nint UserName;
  }
}
public struct ReportContext
{
  public Action<string, Exception> Logger;
  public bool? Verified;
  public Uri Endpoint;
}
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000300030000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface IComStream
{
  uint Read([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] buffer, uint size);

  void Seek(long offset, uint origin, nint newPosition);
}
sealed class ProjectIdQuery : bwy<bxs>
{
  public long ProjectID;
}
struct RectangleInt
{
  public int Left;
  public int Top;
  public int Right;
  public int Bottom;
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
sealed class ProjectGroup
{
  public string Label;
  public List<buu> Children;
  public bool IsExpanded;
  public bool IsSelected;
  public buu Owner;
  public string Tag;
}
interface IPathSegment : IEquatable<IPathSegment>
{
  string GetText();

  IReadOnlyList<string> GetParts();

  IPathSegment GetParent();

  IPathSegment Combine();

  bool IsRoot();
}
struct HandlePair
{
  private readonly uint value;
  private readonly nint handle;
}
interface IByteRange
{
  void CopyRange(long start, long end);
}
sealed class ProjectLocation
{
  public string Server;
  public string Database;
  public string Schema;
}
public enum ViewKind
{
  None,
  View,
  Drawing,
  Model,
  IFC,
}
interface ITextValue
{
  string GetValue();

  void SetValue(string value);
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
public interface IUploadContext
{
  void SubscribeProgress(EventHandler<System.EventArgs> handler);

  void UnsubscribeProgress(EventHandler<System.EventArgs> handler);

  string GetName();

  Session2 GetOptions();

  string GetEndpoint();

  string GetToken();

  List<System.Collections.Generic.KeyValuePair<string, IPluginEntry>> GetEntries(out bool complete);

  void SetVersion(long version);

  void SetVersion(string version);
}
public struct ElementPlacement
{
  public string Type;
  public int Version;
  public bool Enabled;
  public List<List<double>> Box;
  public List<double> Rotation;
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
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600600000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface INativeCredentialStore
{
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  int Open(IComStream stream, [System.Runtime.InteropServices.In] ref ulong position, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] INativeResource resource);

  void Flush();

  uint GetCount();

  void Store(uint index, FileProperty property, ref FileInfoBuffer info);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  int Enumerate(uint[] indices, uint count, int mode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] INativeItemList items);

  void Remove(uint index, ref FileInfoBuffer info);

  uint GetVersion();

  void Describe(uint index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out FileProperty property, out ushort type);

  uint GetFlags();

  void SetProperty(uint index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, ref uint property, ref ushort type);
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
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600100000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface INativeResource
{
  void Map(nint address, nint size);

  void Unmap(nint address, nint size);
}
enum ModelingTool
{
  Revit = 1,
  ArchiCAD = 2,
  Navisworks = 3,
  Tekla = 4,
}
[Revision(2)]
[Level(0)]
sealed class ViewElement
{
  public amq Origin;
  public amq Extent;
  public long Revision;
  public double Weight;
  public int Level;
  public int Rank;
  public int Depth;
  public TreeNode Material;
  public ViewElement Parent;
  public ViewElement FirstChild;
  public ViewElement NextSibling;
  public ViewElement PreviousSibling;
  public ViewElement LastChild;
  public no Owner;
  public bjd Context;
  internal bool IsHidden;
  internal re Cache;
}
public enum ExportMode
{
  RoomExport = 1,
}
sealed class ToggleEventArgs : System.EventArgs
{
  public bool HasChanges;
  public bool IsValid;
}
interface IPluginState
{
  void SubscribeStateChanged(EventHandler<ph> handler);

  void UnsubscribeStateChanged(EventHandler<ph> handler);

  void SubscribeEnabledChanged(EventHandler<bool> handler);

  void UnsubscribeEnabledChanged(EventHandler<bool> handler);

  bool IsReady();

  ph GetState(nint handle);

  void Reset();
}
interface IObjectFactory
{
  bjg MakeBjg(SiteRightsRecord source);

  ProjectAccessList MakeAxf(cdk source);

  pa MakePa(asm source);

  FolderTree MakeFg(ProjectIdCommand source);

  LanguageEntry MakeBnu(ProjectIdSelection source);

  yx MakeYx(byt source);

  ProjectHistory MakeAax(kt source);

  bbx MakeBbx(bbs source);

  aic MakeAic(bih source);

  bxs MakeBxs(ProjectIdQuery source);

  ProjectContainer MakeTh(ProjectIdFilter source);

  pj MakePj(bew source);

  bep MakeBep(ayx source);

  bhj MakeBhj(btg source);

  QueryResponse MakeBlx(BuildingModelRequest source);

  bug MakeBug(ProjectFolderScope source);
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
sealed class ProjectAccessList : bmr
{
  public List<aiq> AccessibleProjects;
}
public interface ICustomButtonProvider
{
  PluginWeb_CustomButton GetButton();

  void ConfigureButton(ajf context, List<string> values);
}
sealed class ProjectIdCommand : bwy<FolderTree>
{
  public long ProjectID;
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
sealed class GroupedLists<T>
{
  public List<T> Primary;
  public List<T> Secondary;
  public List<T> Tertiary;
}
abstract class EntityAccessor
{
  public abstract void Save<T>(IValueHolder holder) where T : class, IEntityContract<T>, new();

  public abstract T Load<T>() where T : class, IEntityContract<T>, new();

  public abstract void Refresh<T>(ref T entity) where T : class, IEntityContract<T>, new();
}
enum AuthMethod
{
  NordeBexAuth = 1,
  ServiceToken = 2,
}
interface IAccessControl
{
  void Grant(se target, string right);

  void GrantAll(se target, IEnumerable<string> rights);

  bool IsAllowed(string right);
}
public interface IProjectRepository
{
  List<string> GetNames(long projectId, awl kind);

  awk FindItem(long projectId, string key);

  List<qs> GetLinks(long projectId);

  ad FindParent(long projectId, long? parentId);

  List<ot> GetAll();

  void Delete(string id);

  void Insert(string id, long projectId, string name, ScanType scanType, DateTime date, auf state);

  car GetRecord(long projectId, string key);

  List<car> GetRecords(long projectId);

  List<qs> GetLinksByName(long projectId, string name);

  List<CalbedexLevel> QueryBatch(long projectId, List<aca> items);

  au CreateEntry(string name, List<string> values, string description, long projectId, bool overwrite);

  bcn GetEntry(long projectId, string key);

  List<bcn> GetEntries(long projectId, string key);

  bgh Assign(long projectId, avj item, string key);

  bgh Assign(long projectId, auq item);

  List<akh> GetHistory(long projectId);
}
interface ILevelMapper
{
  List<PluginWeb_LevelMapping> MapLevels(List<BoxLevel> boxLevels, List<CalbedexLevel> levels);

  System.Text.StringBuilder BuildMappingReport(List<PluginWeb_LevelMapping> mappings, List<CalbedexLevel> levels, List<System.Collections.Generic.KeyValuePair<string, double>> elevations);
}
public sealed class ScaledItem
{
  public double Scale;
  public DoubleVector3 Size;
}
public interface IResourceLookup
{
  btt Translate(List<ajc> items);

  aj Lookup(List<long> ids);
}
interface ICommitHandler<T, TResult>
{
  void Commit(T item);

  bool CanCommit(T item);

  TResult Initialize();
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
public interface IProjectDataSource
{
  List<FmBuildingModel> GetModels();

  void SetPage(int page);

  bool Validate(box item);

  ky LoadByIds(List<long> ids);

  List<bvf> FindAllByKey(string key);

  bvf FindByKey(string key);
}
interface IStreamWriter
{
  void WriteStream(System.IO.Stream stream);
}
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600030000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface INativeTransfer
{
  int Transfer(nint source, nint target, int size);
}
public interface IMetadataHolder
{
  BuildingBaseId? GetLevel();

  void SetLevel(BuildingBaseId? level);

  List<IModelFileInfo> GetFiles();

  string GetCode();
}
interface IKeyedStore<TKey, TValue>
{
  TKey Fetch();

  void Put(TKey key, bbp<TValue> value);

  void PutAll(ICollection<TValue> values);

  void Remove(TKey key);
}
interface IRecordValidator
{
  void Apply(bpc record);

  bool TryApply(bpc record, aud result);
}
sealed class ProjectIdFilter : bwy<ProjectContainer>
{
  public long ProjectID;
}
sealed class ContactEntry
{
  public string Email;
  public string Phone;
  public bool IsPrimary;
  public bool IsVerified;
}
[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
enum BuildRole
{
  [System.Runtime.Serialization.EnumMember(Value = "Build_Admin")] Build_Admin,
  [System.Runtime.Serialization.EnumMember(Value = "Build_Service")] Build_Service,
}
sealed class NameEntry
{
  public string Key;
  public string Value;
}
interface IRequestHandler
{
  auc Handle(fk request, List<bh> items);
}
sealed class QueryResponse : bmr
{
  public ath ResponseEnum;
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
interface ITimestampSource
{
  IIteratorBase GetTimestamp();
}
interface IVersionProvider
{
  vs GetVersion();
}
sealed class LanguageEntry : bmr
{
  public string LanguageID;
  public string LanguageValue;
  public Dictionary<string, string> Translations;
}
sealed class MeasurementSet
{
  public string Code;
  public string Label;
  public double MinX;
  public double MinY;
  public double MaxX;
  public double MaxY;
  public double? MinZ;
  public double? MaxZ;
  public double? Tolerance;
  public double? Offset;
  public double? Scale;
}
public interface IToggleSet
{
  bool IsEnabled();

  void SetEnabled(bool value);

  bool IsVisible();

  void SetVisible(bool value);

  bool IsLocked();

  void SetLocked(bool value);
}
interface IStreamBuffer
{
  void Load(System.IO.Stream stream);

  void Flush();

  void Reset();

  byte ReadByte(int index);

  uint ReadBlock(int index, uint distance, uint limit);

  uint GetLength();
}
interface IAsyncProvider<T>
{
  Task<T> GetAsync();
}
public interface IRegistrationService
{
  void Register(IProjectSession session);

  void Unregister();
}
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600200000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface INativeItemList
{
  void Map(ulong value);

  void Unmap([System.Runtime.InteropServices.In] ref ulong value);

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  int GetWriter(uint index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IComBufferWriter writer, alq mode);

  void Add(alq item);

  void Remove(ComObjectRef item);
}
sealed class ReadingRecord
{
  public string Code;
  public List<string> Tags;
  public double? Minimum;
  public double? Maximum;
  public double? Average;
  public double? Deviation;
}
public interface IFileUploader
{
  void Upload(byte[] data, string fileName, string fileId, string token);

  void UploadChunk(byte[] data, string fileName, string fileId, long offset, long totalSize, string token);
}
public interface IModelFileInfo : cba
{
  string GetTitle();

  DateTime? GetUpdatedDate();

  KeyValueStringString GetProperty();
}
sealed class PluginConfig
{
  public string Title;
  public string Description;
  public string Icon;
  public List<ceo> Entries;
  public axl Options;
}
interface IDocumentContext : System.IDisposable
{
  ICommandRunner GetSession();

  bool IsOpen();

  IProjectSession GetProjectSession();

  bdf GetBinding();

  void Open();

  void Save();

  bool HasChanges();

  bool CanHandle(aly item);

  string GetUserName();

  void FillList(ref List<CommandModule> modules);

  nint GetHandle();
}
interface IEntityContract<T> where T : class, IEntityContract<T>, new()
{
  void Save(EntityAccessor accessor);

  void Load(EntityAccessor accessor);
}
sealed class ProjectIdSelection : bwy<LanguageEntry>
{
  public long ProjectID;
}
interface ICompositeNode
{
  string GetKey();

  ICompositeNode Merge(ICompositeNode other);

  bool IsEmpty();
}
