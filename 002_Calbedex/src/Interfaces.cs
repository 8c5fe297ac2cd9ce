using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation.Results;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

public interface IProjectService
{
    IProjectApi GetProjectApi();
    IProjectRepository GetFileApi();
    IProjectRepository2 GetFolderApi();
    IViewerHost GetViewerHost();
    IFileStorage GetCadApi();
    IProjectApi OpenProgram(CadProgram program, string version);
}

internal interface IDataSourceProvider
{
    xz GetDataSource();
}

internal interface IStatusEvents
{
    void add_ItemLoaded(EventHandler<kt> handler);
    void remove_ItemLoaded(EventHandler<kt> handler);
    void add_Busy(EventHandler<bool> handler);
    void remove_Busy(EventHandler<bool> handler);
    bool IsReady();
    kt GetItem(IntPtr handle);
    void Disconnect();
}

public interface IUploadCallbacks
{
    void OnColumnAdded(PluginWeb_CustomColumn column);
    void OnButtonAdded(ICustomButtonHandler button);
    void SetEnabled(bool enabled);
}

internal interface ICommitter<TTarget, TState>
{
    void Commit(TTarget target);
    bool CanCommit(TTarget target);
    TState Initialize();
}

internal interface IItemCollection<T> : IValueProvider
{
    IResettableValue<T> GetEnumerator();
}

internal interface IMappingResolver
{
    ae ResolveMapping(ble source, List<jm> items);
}

public interface INamedItem
{
    string Name { get; }
    string Guid { get; }
}

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IRemoteCollectionClient
{
    ICollection<afw> GetCollection(string id, int? skip, int? take);
    Task<ICollection<afw>> GetCollectionAsync(string id, int? skip, int? take, CancellationToken cancellationToken);
    ICollection<afw> PostCollection(string id, IEnumerable<afw> items, bool? overwrite);
    Task<ICollection<afw>> PostCollectionAsync(string id, IEnumerable<afw> items, bool? overwrite, CancellationToken cancellationToken);
    atw GetItem(string id);
    Task<atw> GetItemAsync(string id, CancellationToken cancellationToken);
}

public interface IActionHandler
{
    void Handle(IDocumentSession session);
    void Reset();
}

internal interface IStringConverter<T>
{
    string ToString(T value);
    T FromObject(object value);
}

internal interface IPointCloudService
{
    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingData GetProcessingData(string path);
    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingNode GetProcessingNode(string path);
    void ProcessPoints(s source, Action<byte[], int, int> onData, string path, ref byte[] header, ref byte[] buffer);
}

public interface IProjectRepository2
{
    List<FmBuildingDto> GetProjects();
    void SetCurrentProject(int projectId);
    bool TrySelectProject(mn project);
    bao GetProjectsByIds(List<long> projectIds);
    List<hy> GetFiles(string folder);
    hy GetFile(string id);
}

internal interface IViewerEvents
{
    void add_Loaded(EventHandler<kt> handler);
    void remove_Loaded(EventHandler<kt> handler);
    void add_Busy(EventHandler<bool> handler);
    void remove_Busy(EventHandler<bool> handler);
    kt Connect(string address, Func<string, string> resolveUser, IntPtr owner, string title, Func<string, string> resolveToken);
    void Disconnect();
    NetworkCredential GetCredentials();
}

internal interface IDisciplineMapper
{
    PluginWeb_DisciplineSelection MapDisciplines(PluginWeb_DisciplineSelection selection, List<PluginWeb_PropertyChanges> changes, List<KeyValueRpc_IdString> properties);
}

internal abstract class ModelCommandBase
{
    public abstract void Register<T>(IValueHolder holder) where T : class, IChangeTracker<T>, new();
    public abstract T Resolve<T>() where T : class, IChangeTracker<T>, new();
    public abstract void Update<T>(ref T value) where T : class, IChangeTracker<T>, new();
}

internal interface IFileMappingService
{
    List<PluginWeb_LocalFileMappingData> CreateMappings(List<ei> files, List<gp> groups, List<ajs> sources, List<cdm> targets);
    (List<ajs>, List<cdm>) SplitMappings(List<PluginWeb_LocalFileMappingData> mappings);
    List<ajs> GetSourceList();
    List<cdm> GetTargetList();
}

public delegate void ProgressHandler();

public interface ICustomButtonHandler
{
    PluginWeb_CustomButton GetButton();
    void OnButtonClicked(mp context, List<string> ids);
}

internal interface IBimConverter
{
    bbs Convert(ExportOptions options, List<ModelEntry2> models, List<amj> items, int flags);
}

internal interface IPropertyMapper
{
    List<KeyValueRpc_IdString> ToKeyValues(Dictionary<string, string> values);
    bool Validate(List<PluginWeb_PropertyChanges> changes, out List<ValidationResult> results);
    Dictionary<string, string> ToDictionary(List<KeyValueRpc_IdString> values);
    List<PropertyValueForFile> BuildValuesForFiles(List<PluginWeb_PropertyChanges> changes);
    bool AreEqual(Dictionary<string, string> first, Dictionary<string, string> second);
    List<BimBuildingId> GetDifferences(Dictionary<string, string> first, Dictionary<string, string> second);
    List<KeyValueRpc_IdString> ToKeyValuesFromBlocks(List<blc> blocks);
    List<BimBuildingId> GetMergedDifferences(Dictionary<string, string> first, Dictionary<string, string> second);
}

public interface IDialogWindow
{
    string Title { get; set; }
    double GetHeight();
    void SetHeight(double height);
    SizeToContent GetSizeToContent();
    void SetSizeToContent(SizeToContent sizeToContent);
    double Width { get; set; }
    void add_Closing(CancelEventHandler handler);
    void remove_Closing(CancelEventHandler handler);
    bool? GetDialogResult();
    bool? GetIsModal();
    void SetDialogResult(bool? result);
    void Close();
    byn GetContent();
}

internal interface IFileTagger
{
    void AddTag(yx file, string tag);
    void AddTags(yx file, IEnumerable<string> tags);
    bool HasTag(string tag);
}

public interface IProjectApi
{
    List<string> GetNames(long projectId, jk kind);
    bfd GetItem(long projectId, string id);
    List<amn> GetItems(long projectId);
    jf GetDetails(long projectId, long? folderId);
    List<bak> GetAll();
    void Delete(string id);
    void Create(string name, long projectId, string path, ScanKind kind, DateTime date, aos options);
    alz GetRecord(long projectId, string id);
    List<alz> GetRecords(long projectId);
    List<amn> FindItems(long projectId, string filter);
    List<CalbedexLevelSelection> GetBatch(long projectId, List<arf> requests);
    bpp Upload(string path, List<string> files, string comment, long folderId, bool overwrite);
    cag GetEntry(long projectId, string id);
    List<cag> GetEntries(long projectId, string filter);
    dq GetResult(long projectId, bas kind, string id);
    dq GetResultByType(long projectId, avc type);
    List<bam> GetTypes(long projectId);
}

public interface ISceneFactory
{
    IDocumentSession CreateScene(HostBase host);
}

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IFileClient
{
    ICollection<bzs> GetFiles(string id);
    Task<ICollection<bzs>> GetFilesAsync(string id, CancellationToken cancellationToken);
    ICollection<bzs> PostFiles(string id, IEnumerable<bzs> files, bool? overwrite);
    Task<ICollection<bzs>> PostFilesAsync(string id, IEnumerable<bzs> files, bool? overwrite, CancellationToken cancellationToken);
    atw GetFile(string id);
    Task<atw> GetFileAsync(string id, CancellationToken cancellationToken);
}

internal interface IValueReader
{
    T ReadValue<T>(string key);
}

internal interface IBatchProcessor<TBatch, TItem>
{
    TBatch CreateBatch();
    void Process(TBatch batch, bwh<TItem> item);
    void ProcessAll(ICollection<TItem> items);
    void Complete(TBatch batch);
}

public interface IDocumentSession : IEnvironmentInfo
{
    ceo GetFeatures();
    IProjectService GetProjectService();
    bwt GetViewer();
    acg GetSelection();
    void add_Opened(EventHandler<ResultEventArgs> handler);
    void remove_Opened(EventHandler<ResultEventArgs> handler);
    void add_Closed(EventHandler<EventArgs> handler);
    void remove_Closed(EventHandler<EventArgs> handler);
    void add_Changed(EventHandler<wi> handler);
    void remove_Changed(EventHandler<wi> handler);
    void Save();
    void add_Command(aws handler);
    void remove_Command(aws handler);
    void Reload();
}


internal interface IFilterState
{
    string GetLabel();
    BimBuildingId? GetFilterType();
    void Reset();
    void SetThreshold(double threshold);
    bool IsActive();
}

internal interface IPluginSession : IAppSession, IDisposable
{
    bgl GetDocument();
    azj GetStorage();
    pv GetLog();
    jh GetConfig();
    bool TrySetValue(string key, BimBuildingId propertyId, object value, bool overwrite);
    void SetFiles(List<PluginWeb_File> files);
}

public interface IPluginItem
{
    BimBuildingId GetId();
    void SetId(BimBuildingId id);
    string Name { get; set; }
    string GetGuid();
    void SetGuid(string guid);
    bool IsEnabled();
    void SetEnabled(bool enabled);
    bool IsVisible();
    void SetVisible(bool visible);
    bool IsLocked();
    void SetLocked(bool locked);
    long? GetParentId();
    void SetParentId(long? parentId);
    List<PluginFeature> GetFeatures();
    void SetFeatures(List<PluginFeature> features);
    long? GetProjectId();
    void SetProjectId(long? projectId);
    bool IsSelected();
    void SetSelected(bool selected);
}

public interface IPropertySource
{
    string NativeCadName { get; }
    string Title { get; }
    string FileName { get; }
    string NativeFileGuid { get; }
    PluginWeb_Property GetPropertyIfExists(BimBuildingId propertyId);
}
