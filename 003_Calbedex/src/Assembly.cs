internal interface IPropertyMapping
{
    System.Collections.Generic.List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File> GetMappingFiles();
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSourceProperties();
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetTargetProperties();
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString> GetPropertyValuesOnFiles(System.Collections.Generic.List<string> p0, string p1, EntityId p2);
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSavedMappings();
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSavedUserInputMappings();
    bool RevertMappingToInitialState();
}


internal interface ITransactionScope : System.IDisposable
{
    bool HasChanges();
    bool IsReadOnly();
}

public enum MessageButtons
{
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4,
}

public interface IItemResolver
{
    ahh ResolveItems(System.Collections.Generic.List<bs> p0);
    azu ResolveItemsByIds(System.Collections.Generic.List<long> p0);
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemsClient
{
    System.Collections.Generic.ICollection<aud> GetPage(string p0, System.Nullable<int> p1, System.Nullable<int> p2);
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<aud>> GetPageAsync(string p0, System.Nullable<int> p1, System.Nullable<int> p2, System.Threading.CancellationToken p3);
    System.Collections.Generic.ICollection<aud> PostItems(string p0, System.Collections.Generic.IEnumerable<aud> p1, System.Nullable<bool> p2);
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<aud>> PostItemsAsync(string p0, System.Collections.Generic.IEnumerable<aud> p1, System.Nullable<bool> p2, System.Threading.CancellationToken p3);
    System.Collections.Generic.ICollection<aud> DeleteItems(string p0, System.Collections.Generic.IEnumerable<string> p1);
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<aud>> DeleteItemsAsync(string p0, System.Collections.Generic.IEnumerable<string> p1, System.Threading.CancellationToken p2);
    bbv GetItem(string p0);
    System.Threading.Tasks.Task<bbv> GetItemAsync(string p0, System.Threading.CancellationToken p1);
}

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000000050000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeValueHolder
{
    void SetValue(ulong p0);
    void GetValue([System.Runtime.InteropServices.In] ref ulong p0);
}

public interface ISessionHost : System.IDisposable
{
    void Attach(ISession p0);
    void Start();
    void AddCommands<CommandType>(ISession p0, System.Collections.Generic.List<CommandType> p1, System.Uri p2) where CommandType : CommandRegistryBase;
    void Detach(ISession p0);
    ISession GetSession(string p0);
    ISession GetCurrentSession();
    ISession GetDefaultSession();
    void Stop();
    void ConfigureClientService<ClientServiceType>(ISession p0, System.Action<ClientServiceType> p1) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();
    bool IsConnected(ISession p0);
    void SetStatus(string p0);
    nint GetWindowHandle();
}

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600A00000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComHandleInvoker
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int Invoke([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IComBufferWriter p0, uint p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] INativeDocumentHost p2);
    void SetHandle(nint p0);
}


internal interface IContextProvider
{
    TaskResult GetContext();
}

[cc((byte)2)]
[ahf((byte)0)]
internal sealed class TreeNode
{
    public bgu start;
    public bgu end;
    public long size;
    public double weight;
    public int depth;
    public int count;
    public int index;
    public we owner;
    public TreeNode left;
    public TreeNode right;
    public TreeNode parent;
    public TreeNode next;
    public TreeNode previous;
    public cbn style;
    public ble format;
    internal bool isVisible;
    internal bzt kind;
}

internal interface IResettableValue
{
    bool IsValid();
    object GetValue();
    void Reset();
}

public delegate void NotifyHandler();

internal interface IStatusNotifier
{
    void AddItemChanged(System.EventHandler<aio> p0);
    void RemoveItemChanged(System.EventHandler<aio> p0);
    void AddFlagChanged(System.EventHandler<bool> p0);
    void RemoveFlagChanged(System.EventHandler<bool> p0);
    bool HasPending();
    aio GetItem(nint p0);
    void Refresh();
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemReader
{
    bbv GetItem(string p0);
    System.Threading.Tasks.Task<bbv> GetItemAsync(string p0, System.Threading.CancellationToken p1);
}

internal interface ICommentPanel
{
    void BoxCommentShow(EntityId p0);
    void BoxCommentAdd();
}

internal interface IVisitor
{
    void Visit(xy p0);
    bool CanVisit(xy p0, au p1);
}

internal sealed class ValidationEventArgs : System.EventArgs
{
    public bool isValid;
    public bool hasErrors;
}

internal struct NativeHandle
{
    private readonly uint kind;
    private readonly nint handle;
}

internal interface ILogger
{
    System.Action<string, System.Exception> Error { get; set; }
    System.Action<string> GetMessageHandler();
    void SetMessageHandler(System.Action<string> p0);
    string GetMessage();
    void SetMessage(string p0);
    ConfigEntry GetEntry(string p0);
    ConfigEntry GetOrAdd(string p0, string p1, System.Func<string, string, ConfigEntry> p2);
    string GetKey(ConfigEntry p0);
}

internal sealed class ProjectInfo
{
    public string id;
    public string code;
    public string title;
    public System.Collections.Generic.List<CameraState> entries;
    public ahg config;
}

internal sealed class ResultResponse : aty
{
    public ana ResponseEnum;
}

internal sealed class FilterOption
{
    public string name;
    public string hint;
    public bool isRequired;
    public bool isHidden;
}

public interface IRecordRepository
{
    System.Collections.Generic.List<FmBuildingRecord> GetRecords();
    void SetPageSize(int p0);
    bool Validate(re p0);
    cbr LoadByIds(System.Collections.Generic.List<long> p0);
    System.Collections.Generic.List<fs> Search(string p0);
    fs Find(string p0);
}

public sealed class ExportOptions : Calbedex.Plugins.Core.Shared.Models.Plugin_AbstractData
{
    public bool includeHidden;
    public bool includeEmpty;
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IEntityClient
{
    System.Collections.Generic.ICollection<bbv> GetAll(System.Nullable<bool> p0);
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<bbv>> GetAllAsync(System.Nullable<bool> p0, System.Threading.CancellationToken p1);
    bbv Create(bbv p0);
    System.Threading.Tasks.Task<bbv> CreateAsync(bbv p0, System.Threading.CancellationToken p1);
    bbv Get(string p0);
    System.Threading.Tasks.Task<bbv> GetAsync(string p0, System.Threading.CancellationToken p1);
    bbv Update(string p0, bbv p1);
    System.Threading.Tasks.Task<bbv> UpdateAsync(string p0, bbv p1, System.Threading.CancellationToken p2);
    void Delete(string p0);
    System.Threading.Tasks.Task DeleteAsync(string p0, System.Threading.CancellationToken p1);
    bbv GetCurrent();
    System.Threading.Tasks.Task<bbv> GetCurrentAsync(System.Threading.CancellationToken p0);
}

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600100000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeHandlePair
{
    void SetHandles(nint p0, nint p1);
    void GetHandles(nint p0, nint p1);
}

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600800000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeDocumentHost
{
    void SetToken(ulong p0);
    void GetToken([System.Runtime.InteropServices.In] ref ulong p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int QueryInfo(uint p0, ref int p1, ref int p2, ref uint p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int GetProperty(uint p0, td p1, ref bzw p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int GetStream(uint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IComBufferReader p1);
    void Advise(apm p0);
    long GetSize(nint p0);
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

internal interface IProgressIndicator
{
    string GetCaption();
    System.Nullable<EntityId> GetSelectedKey();
    void Reset();
    void SetProgress(double p0);
    bool IsComplete();
}

public enum ModelSourceKind
{
    None = 0,
    View = 1,
    Drawing = 2,
    Model = 3,
    IFC = 4,
}

internal sealed class BoundingBox
{
    public double minX;
    public double minY;
    public double maxX;
    public double maxY;
}

internal interface IRefreshable
{
    void Refresh();
}

internal sealed class ChangeSet<T0>
{
    public System.Collections.Generic.List<T0> added;
    public System.Collections.Generic.List<T0> removed;
    public System.Collections.Generic.List<T0> modified;
}

internal interface ILevelMapper
{
    System.Collections.Generic.List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_LevelMapping> BuildLevelMappings(System.Collections.Generic.List<BoxLevel> p0, System.Collections.Generic.List<CalbedexLevel> p1);
    System.Text.StringBuilder BuildReport(System.Collections.Generic.List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_LevelMapping> p0, System.Collections.Generic.List<CalbedexLevel> p1, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, double>> p2);
}

internal interface IResourcePath : System.IEquatable<IResourcePath>
{
    string ToDisplayString();
    System.Collections.Generic.IReadOnlyList<string> GetSegments();
    IResourcePath GetParent();
    IResourcePath GetNormalized();
    bool IsRoot();
}

public interface IProjectService
{
    System.Collections.Generic.List<string> ListNames(long p0, ads p1);
    ht FindItem(long p0, string p1);
    System.Collections.Generic.List<BuildingDto> GetEntries(long p0);
    bqn GetSnapshot(long p0, System.Nullable<long> p1);
    System.Collections.Generic.List<jk> GetAllItems();
    void OpenProject(string p0);
    void RegisterUpload(string p0, long p1, string p2, SceneFileKind p3, System.DateTime p4, bcd p5);
    blk GetBlock(long p0, string p1);
    System.Collections.Generic.List<blk> GetBlocks(long p0);
    System.Collections.Generic.List<BuildingDto> GetEntriesByName(long p0, string p1);
    System.Collections.Generic.List<CalbedexLevel> FilterItems(long p0, System.Collections.Generic.List<aeo> p1);
    ahn SubmitFiles(string p0, System.Collections.Generic.List<string> p1, string p2, long p3, bool p4);
    bpn GetRecord(long p0, string p1);
    System.Collections.Generic.List<bpn> GetRecords(long p0, string p1);
    wh GetFile(long p0, byl p1, string p2);
    wh GetFileByInfo(long p0, ben p1);
    System.Collections.Generic.List<bby> GetBindings(long p0);
}

internal interface IWizardStep
{
    abx Options { set; }
    string Title { get; }
    bool NextEnabled { get; }
    bool SkipPage { get; }
    void Activate();
    void Deactivate();
}

public interface IModelRepository
{
    System.Collections.Generic.List<IMappingEntry> GetMappingEntries();
    IMappingEntry GetMappingEntry(EntityId p0);
    System.Collections.Generic.List<BoxFolder> GetViews();
    System.Collections.Generic.List<app> GetLevels(long p0);
    IToggleSettings GetStorey(long p0);
    c GetCurrentModel();
    IMappingEntry GetSelectedEntry();
    aq GetActiveView();
    EntityId ResolveKey(EntityId p0, string p1);
    void SelectEntry(EntityId p0);
    bia BuildSection(long p0, System.Collections.Generic.List<aym> p1);
    wb BuildSchedule(long p0, System.Collections.Generic.List<aax> p1);
    void ApplyChanges(EntityId p0, bzr p1, System.Collections.Generic.List<bhz> p2, long p3);
    oa BuildSummary(EntityId p0, System.Collections.Generic.List<wq> p1);
    bru BuildSelection(EntityId p0, System.Collections.Generic.List<long> p1);
}

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600400000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComStreamProvider
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IComBufferReader CreateStream(uint p0);
}

public sealed class SelectionEventArgs : System.EventArgs
{
    public bool isCancelled;
    public bool isSuccessful;
    public SelectedItem item;
    public string message;
}

[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal enum BuildRole
{
    [System.Runtime.Serialization.EnumMember(Value = "Build_Admin")]
    Build_Admin = 0,
    [System.Runtime.Serialization.EnumMember(Value = "Build_Service")]
    Build_Service = 1,
}

internal sealed class ImportConfig
{
    public bool isEnabled;
    public System.Collections.Generic.List<MappingRow> mappings;
    public System.Collections.Generic.List<ProjectInfo> projects;
    public string title;
}

internal interface IPluginSettings
{
    string GetString(Calbedex.Plugins.Core.Config.PluginConfigKey p0);
    bool GetBool(Calbedex.Plugins.Core.Config.PluginConfigKey p0);
    int GetInt(Calbedex.Plugins.Core.Config.PluginConfigKey p0);
    double GetDouble(Calbedex.Plugins.Core.Config.PluginConfigKey p0);
    System.Collections.Generic.IReadOnlyList<bmh> GetProgramsFor(Calbedex.Plugins.Core.Client.Shared.Models.CadProgram p0);
}

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600030000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeProcessor
{
    int ProcessHandles(nint p0, nint p1, int p2);
}

internal interface IEntryRegistry
{
    void AddEntry(zm p0, string p1);
    void AddEntries(zm p0, System.Collections.Generic.IEnumerable<string> p1);
    bool IsRegistered(string p0);
}

internal interface IPointCloudProcessor
{
    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingData GetProcessingData(string p0);
    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingNode GetProcessingNode(string p0);
    void ProcessPointCloud(kh p0, System.Action<byte[], int, int> p1, string p2, ref byte[] p3, ref byte[] p4);
}

public sealed class LayerInfo
{
    public MessageTexts.cet layer;
    public System.Nullable<int> order;
}

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000300010000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComBufferReader
{
    uint ReadBuffer([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] p0, uint p1);
}

internal sealed class BuildingRequest : bmo<ResultResponse>
{
    public long ProjectID;
    public System.Collections.Generic.List<long> BuildingModelIds;
}

public interface IServiceLocator2
{
    IProjectService GetProjectService();
    IModelRepository GetModelService();
    IRecordRepository GetRecordRepository();
    IProjectSource GetProjectSource();
    IFileUploader GetSettingsService();
    IProjectService GetProjectService(Calbedex.Plugins.Core.Client.Shared.Models.CadProgram p0, string p1);
}

public struct ClipPlane
{
    public string Type;
    public int Version;
    public System.Collections.Generic.List<double> Normal;
    public double Distance;
    public bool Enabled;
}

internal interface IEntityAcceptor<T0> where T0 : class, IEntityAcceptor<T0>, new()
{
    void Accept(IEntityFactory p0);
    void Reject(IEntityFactory p0);
}

internal interface IValueApplier
{
    void ApplyValues(axo[] p0, object[] p1);
}

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600200000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeViewHost
{
    void SetValue(ulong p0);
    void GetValue([System.Runtime.InteropServices.In] ref ulong p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int OpenView(uint p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IComBufferWriter p1, bnp p2);
    void Attach(bnp p0);
    void Advise(apm p0);
}

internal sealed class MappingRow
{
    public string sourceName;
    public string targetName;
    public string description;
    public MeasurementData source;
    public DimensionData target;
}

public interface IMainWindow : cdx
{
    bgf GetProjectData();
    IServiceLocator2 GetServices();
    ail GetViewState();
    apn GetEnvironment();
    void AddSelectionChanged(System.EventHandler<SelectionEventArgs> p0);
    void RemoveSelectionChanged(System.EventHandler<SelectionEventArgs> p0);
    void AddLoaded(System.EventHandler<System.EventArgs> p0);
    void RemoveLoaded(System.EventHandler<System.EventArgs> p0);
    void AddClosed(System.EventHandler<xr> p0);
    void RemoveClosed(System.EventHandler<xr> p0);
    void Refresh();
    void Select(SelectedItem p0);
    void Deselect(SelectedItem p0);
    void ClearSelection();
}

internal interface IRequestHandler
{
    void Handle(aep p0);
    void HandleError(string p0);
}

public sealed class ScoredItem
{
    public double score;
    public Vector3 source;
}

public enum LicenseEdition
{
    Unknown = 0,
    [ea("CalbedexQA")]
    CalbedexQa = 1,
    [ea("CalbedexBV")]
    CalbedexBv = 2,
    [ea("CalbedexFM")]
    CalbedexFm = 3,
    [ea("CalbedexBP")]
    CalbedexBp = 4,
    [ea("CalbedexFreeBIM")]
    CalbedexFreeBim = 5,
    PureBim = 666,
}

internal interface IValueHolderProvider
{
    IResettableValue GetValueHolder();
}

public interface IListSelection
{
    System.Nullable<EntityId> GetSelectedId();
    void SetSelectedId(System.Nullable<EntityId> p0);
    System.Collections.Generic.List<IDateProperty> GetItems();
    string GetTitle();
}

[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
internal delegate int ComQueryHandler([System.Runtime.InteropServices.In] ref System.Guid p0, [System.Runtime.InteropServices.In] ref System.Guid p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out object p2);

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000300020000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComBufferWriter
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int WriteBuffer([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] p0, uint p1, nint p2);
}

internal sealed class FolderResponse : aty
{
    public System.Collections.Generic.List<ProjectFolder> Folders;
}

public interface ISession : System.IDisposable
{
    void AddStateChanged(System.EventHandler p0);
    void RemoveStateChanged(System.EventHandler p0);
    string GetName();
    void Execute(cbj p0, string p1, cdr p2);
    void ConfigureClientService<ClientServiceType>(System.Action<ClientServiceType> p0) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();
    void Open();
    void RegisterCommands<ServiceCommandsType>(ServiceCommandsType p0) where ServiceCommandsType : CommandRegistryBase;
    void Connect(System.Uri p0);
    void Close();
    bool IsConnected();
    nint GetHandle();
    void SetHandle(nint p0);
}

internal sealed class ComponentRecord
{
    public string label;
    public System.Collections.Generic.List<akf> items;
    public bool isLocked;
    public bool isHidden;
    public akf parent;
    public string code;
}

internal interface IValueProvider<T0> : IResettableValue, IRefreshable
{
    [System.Runtime.CompilerServices.SpecialName]
    T0 GetValue();
}

internal interface ICommitter<T0, T1>
{
    void Commit(T0 p0);
    bool CanCommit(T0 p0);
    T1 Initialize();
}

public interface IPatchApplier
{
    void Apply(IColumnEditor p0, awn p1, System.Collections.Generic.List<bbq> p2);
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IBlockClient
{
    System.Collections.Generic.ICollection<blc> GetPage(string p0, System.Nullable<int> p1, System.Nullable<int> p2);
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<blc>> GetPageAsync(string p0, System.Nullable<int> p1, System.Nullable<int> p2, System.Threading.CancellationToken p3);
    System.Collections.Generic.ICollection<blc> PostItems(string p0, System.Collections.Generic.IEnumerable<blc> p1, System.Nullable<bool> p2);
    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<blc>> PostItemsAsync(string p0, System.Collections.Generic.IEnumerable<blc> p1, System.Nullable<bool> p2, System.Threading.CancellationToken p3);
    bbv GetItem(string p0);
    System.Threading.Tasks.Task<bbv> GetItemAsync(string p0, System.Threading.CancellationToken p1);
}

public interface IColumnEditor
{
    void AddColumn(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomColumn p0);
    void AddRow(IButtonProvider p0);
    void SetReadOnly(bool p0);
}

public struct CommandContext
{
    public ISession session;
    public TaskResult context;
    public System.Collections.Generic.List<CommandRegistryBase> commands;
}

internal sealed class FolderRequest : bmo<ul>
{
    public long ProjectID;
    public long FolderID;
}
