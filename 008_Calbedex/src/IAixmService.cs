using BimServer.Rendering.PointClouds.Contracts;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

internal interface IClientFactory
{
    IItemsClient CreateFileClient(AuthType authType);
    IAccessClient CreateUserClient(AuthType authType);
    ProjectServiceClient CreateProjectClient(AuthType authType);
    IItemsCrudClient CreateItemsCrudClient(AuthType authType);
    IssueServiceClient CreateIssueClient(AuthType authType);
}

public sealed class OperationEventArgs : EventArgs
{
    public bool IsHandled;
    public bool IsSuccess;
    public ModuleHandler Item;
    public string Message;
}

internal sealed class ProjectRequest : RequestBase<LanguageTranslation>
{
    public long ProjectID;
}

internal sealed class FileInfo : EntityBase
{
    public string FileId;
    public string FileName;
    public DateTime UpdatedDate;
    public long DisciplineId;
}

internal interface IMemberManager
{
    void AddMember(MemberGroup group, string email);
    void AddMembers(MemberGroup group, IEnumerable<string> emails);
    bool IsValidEmail(string email);
}

internal interface ITextLayout
{
    LayoutNode GetLayoutRoot();
    bool IsBold();
    bool IsItalic();
    double GetAscent();
    double GetWidth(uint glyphIndex);
    GlyphInfo GetGlyph(uint glyphIndex);
    char GetCharacter(uint glyphIndex);
    uint GetGlyphIndex(char character);
    double GetKerning(uint leftGlyphIndex, uint rightGlyphIndex);
    double GetAdvance(uint glyphIndex);
    List<List<Coordinate>> GetLines(uint glyphIndex);
    bool TryResolve(ResolveContext context, bool flag, out string result);
    bool TryResolveName(string name, out string result);
    void SetIndices(uint glyphIndex, int[] indices);
    uint GetNext(uint glyphIndex);
    void ResetLayout();
}

internal interface IDataSourceProvider
{
    DataSource GetDataSource();
}

internal static partial class CredentialNative
{
    [DllImport("credui.dll", EntryPoint = "CredUIParseUserNameW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern CredUIParseResult CredUIParseUserName(string userName, System.Text.StringBuilder user, int userMaxChars, System.Text.StringBuilder domain, int domainMaxChars);

    [DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredDelete(string target, CredentialType type, int flags);

    [DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredRead(string target, CredentialType type, int reservedFlag, out IntPtr credentialPtr);

    [DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool CredWrite([In] ref Credential userCredential, [In] uint flags);

    [DllImport("Advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
    internal static extern bool CredFree([In] IntPtr buffer);

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct Credential
    {
        public uint Flags;
        public CredentialType Type;
        public IntPtr TargetName;
        public IntPtr Comment;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
        public uint CredentialBlobSize;
        public IntPtr CredentialBlob;
        public uint Persist;
        public uint AttributeCount;
        public IntPtr Attributes;
        public IntPtr TargetAlias;
        public IntPtr UserName;
    }
}

public interface IHasProjectScope
{
    EntityId GetScope();
}

public enum PlanType
{
    Drawing = 0,
    FloorPlan = 1,
    CeilingPlan = 2,
    EngineeringPlan = 3,
    AreaPlan = 4,
    Elevation = 5,
    Section = 20,
    Detail = 21,
    Sheet = 30,
    Document = 40,
}

public abstract class ServiceCommands
{
    public abstract string CommandsNamespace { get; }
}

public delegate void NotifyHandler();

internal interface IBinaryReceiver
{
    void ReceiveBytes(byte[] data);
}

public interface IPropertyApplier
{
    void ApplyProperties(IPropertyGridHost host, PropertyContext context, List<PropertyItem> items);
}

internal sealed class FolderListRequest : RequestBase<FolderListResponse>
{
    public long ProjectID;
}

public interface IServiceClient : IDisposable
{
    void AddConnectedHandler(EventHandler handler);
    void RemoveConnectedHandler(EventHandler handler);
    string GetServiceName();
    void Connect(ConnectionSettings settings, string name, ConnectionOptions options);
    void UseClientService<ClientServiceType>(Action<ClientServiceType> action) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();
    void Disconnect();
    void RegisterCommands<ServiceCommandsType>(ServiceCommandsType commands) where ServiceCommandsType : ServiceCommands;
    void SetBaseAddress(Uri baseAddress);
    void Reconnect();
    bool IsConnected();
    IntPtr GetHandle();
    void SetHandle(IntPtr handle);
}

internal sealed class StringPair
{
    public string Key;
    public string Value;
}

internal sealed class GridSettings
{
    public string Name;
    public double Scale;
    public int Rows;
    public int Columns;
    public int OffsetX;
    public int OffsetY;
    public double Width;
    public double Height;
}

internal interface IMessageRegistrar
{
    void RegisterHandler(string message, Action handler);
    void UnregisterHandler(string message, Action handler);
    void ClearHandlers();
}

internal abstract class RepositoryBase
{
    public abstract void Bind<T>(IEntityHandler handler) where T : class, IRegistrable<T>, new();
    public abstract T GetEntity<T>() where T : class, IRegistrable<T>, new();
    public abstract void Refresh<T>(ref T entity) where T : class, IRegistrable<T>, new();
}

public struct ConnectionOptions
{
    public Action<string, Exception> OnError;
    public bool? IsEnabled;
    public Uri Endpoint;
}

public interface IFileUploader
{
    void UploadFile(byte[] data, string fileName, string folderId, string contentType);
    void UploadFileChunk(byte[] data, string fileName, string uploadId, long offset, long totalLength, string contentType);
}

internal interface IHierarchyNode : IEquatable<IHierarchyNode>
{
    string GetName();
    IReadOnlyList<string> GetPathSegments();
    IHierarchyNode GetParent();
    IHierarchyNode GetRoot();
    bool IsEmpty();
}

internal sealed class ViewFilter
{
    public string Name;
    public string Pattern;
    public bool IsRequired;
    public bool IsHidden;
}

internal sealed class FolderListResponse : ModelBase
{
    public List<MetadataFieldDefinition> Folders;
}

internal sealed class FileListRequest : RequestBase<FileListResponse>
{
    public long ProjectID;
}

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int QueryInterfaceHandler([In] ref Guid classId, [In] ref Guid interfaceId, [MarshalAs(UnmanagedType.Interface)] out object instance);

internal interface IStreamBuffer
{
    void WriteStream(System.IO.Stream stream);
    void Flush();
    void CloseBuffer();
    byte ReadByte(int offset);
    uint ReadUInt(int offset, uint count, uint mask);
    uint GetPosition();
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600200000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeHandle
{
    void SetSize(ulong size);
    void GetSize([In] ref ulong size);
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Acquire(uint index, [MarshalAs(UnmanagedType.Interface)] out IComByteReader reader, NativeOptions options);
    void Release(NativeOptions options);
    void Attach(NativeCallback2 callback);
}

public enum PropertyType
{
    Unknown = 0,
    Text = 1,
    Date = 2,
    List = 3,
    Folder = 4,
}

internal sealed class TreeNode
{
    public string Name;
    public List<NodeItem> Items;
    public bool IsExpanded;
    public bool IsSelected;
    public NodeItem Parent;
    public string Path;
}

public struct PlaneDefinition
{
    public string Type;
    public int Version;
    public List<double> Normal;
    public double Distance;
    public bool Enabled;
}

internal sealed class BoundingBox
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;
}

internal interface IBatchProcessor
{
    BatchResult Process(BatchOptions options, List<UploadRequest> uploads, List<BatchFilter> filters, int batchSize);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeExecutor
{
    int Execute(IntPtr source, IntPtr target, int mode);
}

internal interface ISessionContext : ISessionHost, IDisposable
{
    Authenticator GetAuthenticator();
    ProjectClient GetProjectClient();
    ApiClient GetDataClient();
    Logger2 GetLogger();
    bool TrySetProperty(string name, EntityId scope, object value, bool overwrite);
    void SetFiles(List<PluginWeb_File> files);
}

internal interface IStatusReporter
{
    void ReportStatus(StatusInfo status);
    void ReportMessage(string message);
}

public interface INamedEntity
{
    string Name { get; }
    string Guid { get; }
}

internal sealed class FileBatchResponse : EntityBase
{
    public List<FileInfo> FileResponses;
}

public interface IEditSession : IDisposable
{
    void ApplyOptions(Edits.EditOptions options);
    void Open(string path);
    void ResetSession();
    void SetEnabled(bool enabled);
}

internal interface IEntityHandler
{
    object GetEntity();
    void SetEntity(object entity);
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemsClient
{
    ICollection<Item> GetItems(string id, int? skip, int? take);
    Task<ICollection<Item>> GetItemsAsync(string id, int? skip, int? take, CancellationToken cancellationToken);
    ICollection<Item> UpdateItems(string id, IEnumerable<Item> items, bool? overwrite);
    Task<ICollection<Item>> UpdateItemsAsync(string id, IEnumerable<Item> items, bool? overwrite, CancellationToken cancellationToken);
    AccessStatus GetItem(string id);
    Task<AccessStatus> GetItemAsync(string id, CancellationToken cancellationToken);
}

public sealed class FileProperty : Plugin_AbstractData
{
    public bool IsReadOnly;
    public bool IsRequired;
}

public interface IServiceRegistry : IDisposable
{
    void Attach(IServiceClient client);
    void Reset();
    void RunCommands<CommandType>(IServiceClient client, List<CommandType> commands, Uri baseAddress) where CommandType : ServiceCommands;
    void Remove(IServiceClient client);
    IServiceClient Get(string name);
    IServiceClient GetDefault();
    IServiceClient GetCurrent();
    void Shutdown();
    void UseClientService<ClientServiceType>(IServiceClient client, Action<ClientServiceType> action) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();
    bool IsRegistered(IServiceClient client);
    void RemoveByName(string name);
    IntPtr GetRegistryHandle();
}

internal sealed class FolderRequest : RequestBase<FolderResponse>
{
    public long ProjectID;
    public long FolderID;
}

[Profile(2)]
[Flag(0)]
internal sealed class ModelElement
{
    public Point3D StartPoint;
    public Point3D EndPoint;
    public long ElementId;
    public double Length;
    public int LayerIndex;
    public int ColorIndex;
    public int Flags;
    public MaterialInfo Material;
    public ModelElement Parent;
    public ModelElement FirstChild;
    public ModelElement NextSibling;
    public ModelElement PreviousSibling;
    public ModelElement Root;
    public GeometryData Geometry;
    public Transform3D Transform;
    internal bool IsVisible;
    internal ElementOwner Owner;
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeProcessor
{
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Process([MarshalAs(UnmanagedType.Interface)] IComByteReader reader, uint index, [MarshalAs(UnmanagedType.Interface)] IComGeometry geometry);
    void ReleaseHandle(IntPtr handle);
}

internal enum AuthType
{
    NordeBexAuth = 1,
    ServiceToken = 2,
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemsCrudClient
{
    ICollection<AccessStatus> GetAll(bool? includeAll);
    Task<ICollection<AccessStatus>> GetAllAsync(bool? includeAll, CancellationToken cancellationToken);
    AccessStatus Create(AccessStatus body);
    Task<AccessStatus> CreateAsync(AccessStatus body, CancellationToken cancellationToken);
    AccessStatus GetById(string id);
    Task<AccessStatus> GetByIdAsync(string id, CancellationToken cancellationToken);
    AccessStatus Update(string id, AccessStatus body);
    Task<AccessStatus> UpdateAsync(string id, AccessStatus body, CancellationToken cancellationToken);
    void Delete(string id);
    Task DeleteAsync(string id, CancellationToken cancellationToken);
    AccessStatus GetNew();
    Task<AccessStatus> GetNewAsync(CancellationToken cancellationToken);
}

internal interface IResponseFactory
{
    BmpResponse BuildBmpResponse(BmpRequest request);
    KvResponse BuildKvResponse(ProjectInfo2 request);
    BjfResponse BuildBjfResponse(BjfRequest request);
    KbResponse BuildKbResponse(KbRequest request);
    FileBatchResponse BuildFileBatchResponse(FileBatchRequest request);
    BxeResponse BuildBxeResponse(BxeRequest request);
    FileDownloadInfo BuildEbResponse(EbRequest request);
}

internal interface IMappingBuilder
{
    MappingResult BuildMapping(MappingOptions options, List<MappingItem> items);
}

public enum ExportKind
{
    RoomExport = 1,
}

internal interface IWindowHandle
{
    void AddCompleted(EventHandler<WindowResult> handler);
    void RemoveCompleted(EventHandler<WindowResult> handler);
    void AddStateChanged(EventHandler<bool> handler);
    void RemoveStateChanged(EventHandler<bool> handler);
    bool IsActive();
    WindowResult FindWindow(IntPtr handle);
    void CloseWindow();
}

internal enum TypeKind
{
    Class = 0,
    Enum = 1,
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000000050000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeSizeBuffer
{
    void SetLength(ulong length);
    void GetLength([In] ref ulong length);
}

internal interface IStreamWriter
{
    void WriteData(System.IO.Stream stream);
}

public interface IPositionedItem : INamedEntity
{
    Vector GetPosition();
    Vector GetOrientation();
    double GetScale();
    bool IsVisible();
}

internal interface IRequestMapper
{
    UserInfo MapUserInfo(UserRequest request);
    ProjectAccessInfo MapAccount(AccountRequest request);
    Group MapGroup(GroupRequest request);
    FolderListResponse GetFolderList(FolderListRequest request);
    LanguageTranslation GetProjectInfo(ProjectRequest request);
    Document2 MapDocument(DocumentRequest request);
    RecentProjectState MapStatus(StatusRequest request);
    History MapHistory(HistoryRequest request);
    Config2 MapConfig(ConfigRequest request);
    FileListResponse GetFileList(FileListRequest request);
    ProjectRecord MapSettings(ProjectRequest2 request);
    Payload MapPayload(PayloadRequest request);
    Permission MapPermission(ProjectReference request);
    Revision MapRevision(RevisionRequest request);
    ReportResponse GetReport(BuildingModelRequest request);
    FolderResponse GetFolder(FolderRequest request);
}

public interface IViewScopeHolder
{
    EntityId? GetViewScope();
    void SetViewScope(EntityId? scope);
    List<IEntryBase> GetLayers();
    string GetName();
}

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int EnumerateCallback(uint index, NativeItem item, ref NativeContext context);

internal interface ITransaction : IDisposable
{
    bool CanRetry();
    bool IsCompleted();
}

internal interface INativeBufferEx : IStreamBuffer
{
    void SetRegion(uint left, uint top, uint right, uint bottom);
    uint ComputeHash(uint[] values);
    void SeekTo(uint position);
}

internal sealed class ReportResponse : ModelBase
{
    public ResponseKind ResponseEnum;
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600100000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeHandleSet
{
    void SetHandles(IntPtr first, IntPtr second);
    void GetHandles(IntPtr first, IntPtr second);
}

internal abstract class FileAccessorBase<T0, T1>
{
    public abstract PluginWeb_File ReadFile(T0 source);
    public abstract void WriteFile(PluginWeb_File file, T1 target);
    public abstract void UpdateFile(PluginWeb_File file, FileUpdate update, EntityId? scope);
}

public sealed class ScalePoint
{
    public double Scale;
    public Vector Offset;
}

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int VisitCallback(NativeItem item, ref NativeContext context);

internal enum BimSoftware
{
    Revit = 1,
    ArchiCAD = 2,
    Navisworks = 3,
    Tekla = 4,
}

internal interface IPointCloudProcessor
{
    PointCloudProcessingData GetProcessingData(string id);
    PointCloudProcessingNode GetProcessingNode(string id);
    void ProcessPointCloud(PointCloudSource source, Action<byte[], int, int> onChunk, string path, ref byte[] header, ref byte[] data);
}

public sealed class EditState
{
    public Edits.EditInfo Info;
    public int? Index;
}

public interface IPropertyDefinition : IHasProjectScope
{
    string GetTitle();
    List<ModelType> GetChildren();
    PropertyType GetPropertyType();
    bool IsRequiredProperty();
    List<KeyValueStringString> GetValues();
}
