using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IFileClient
{
    ICollection<FileRecord> GetFiles(string projectId, int? offset, int? limit);
    Task<ICollection<FileRecord>> GetFilesAsync(string projectId, int? offset, int? limit, CancellationToken cancellationToken);
    ICollection<FileRecord> PostFiles(string projectId, IEnumerable<FileRecord> files, bool? overwrite);
    Task<ICollection<FileRecord>> PostFilesAsync(string projectId, IEnumerable<FileRecord> files, bool? overwrite, CancellationToken cancellationToken);
    ApiResult GetFileById(string fileId);
    Task<ApiResult> GetFileByIdAsync(string fileId, CancellationToken cancellationToken);
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IAuthClient
{
    ApiResult GetAuth(string token);
    Task<ApiResult> GetAuthAsync(string token, CancellationToken cancellationToken);
}

internal interface IDisciplineSelectionMapper
{
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_DisciplineSelection Map(
        Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_DisciplineSelection selection,
        List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_PropertyChanges> changes,
        List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> properties
    );
}

internal interface ICommandBatch
{
    void Invoke(CommandArgument[] arguments, object[] values);
}

public interface IFileUploader
{
    void SaveFile(byte[] data, string fileName, string folder, string checksum);
    void SaveChunk(byte[] data, string fileName, string folder, long offset, long total, string checksum);
}

public interface IProjectRepository
{
    List<FmBuildingSource> GetItems();
    void SetLimit(int limit);
    bool ContainsEntry(ProjectEntry entry);
    ProjectSnapshot BuildSnapshot(List<long> ids);
    List<ProjectInfo> FindAllByName(string name);
    ProjectInfo FindByName(string name);
}

internal interface IIndexedBuffer : IIndexedSource
{
    void SetRegion(uint x, uint y, uint width, uint height);
    uint ComputeChecksum(uint[] values);
    void Select(uint index);
}

internal interface ICommitWorkflow<TItem, TResult>
{
    void Commit(TItem item);
    bool CanCommit(TItem item);
    TResult Initialize();
}

internal interface IExportHandler
{
    void ExportFiles(List<string> files, Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_UploadExportSettings settings);
    bool CustomWindow(string title, List<string> files);
}

internal interface IPluginConfigReader
{
    string GetString(Calbedex.Plugins.Core.Config.PluginConfigKey key);
    bool GetBool(Calbedex.Plugins.Core.Config.PluginConfigKey key);
    int GetInt(Calbedex.Plugins.Core.Config.PluginConfigKey key);
    double GetDouble(Calbedex.Plugins.Core.Config.PluginConfigKey key);
    IReadOnlyList<ProgramInfo> GetPrograms(Calbedex.Plugins.Core.Client.Shared.Models.CadProgram program);
}

internal interface IValueStore
{
    string GetValue();
    void SetValue(string value);
}


public interface IDataService
{
    List<IFilterItem> GetFilterItems();
    IFilterItem GetCollectionByConfig(EntityId id);
    List<BoxFolderSource> GetEntries();
    List<BoxSourceFile> GetRevisions(long id);
    RecordDetails GetRecord(long id);
    DataState GetCurrentState();
    IFilterItem GetDefaultCollection();
    CollectionState GetCollectionState();
    EntityId CreateConfig(EntityId id, string name);
    void DeleteConfig(EntityId id);
    UpdateResult UpdateItems(long id, List<ItemUpdate> items);
    ImportResult ImportItems(long id, List<ImportItem> items);
    void ApplyChanges(EntityId id, ChangeSet changes, List<ChangeEntry> entries, long projectId);
    ReferenceResult ResolveReferences(EntityId id, List<ReferenceEntry> references);
    DetailsResult LoadDetails(EntityId id, List<long> ids);
}


internal interface IMapperService
{
    MappedRecord ConvertCer(RecordDto source);
    UserProjects ConvertUserProjects(UserProjectsDto source);
    MappedHierarchy ConvertHz(HierarchyDto source);
    ProjectFolders ConvertAak(ProjectReference source);
    LanguageEntry ConvertBre(ProjectRequest source);
    MappedPermission ConvertPx(PermissionDto source);
    UserPreferences ConvertPreferences(UserPreferencesDto source);
    MappedTemplate ConvertCbn(TemplateDto source);
    MappedDiscipline ConvertAtx(DisciplineDto source);
    MappedMetadata ConvertCas(MetadataDto source);
    ProjectContext ConvertCge(ProjectContextDto source);
    MappedRevision ConvertBue(RevisionDto source);
    MappedUser ConvertAhw(UserDto source);
    MappedCompany ConvertHc(CompanyDto source);
    ApiResponse ConvertAqs(BuildingModelsRequest source);
    FolderResponse ConvertBct(FolderRequest source);
}

public interface AbstractFileData
{
    string NativeCadName { get; }
    string Title { get; }
    string FileName { get; }
    string NativeFileGuid { get; }
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Property GetPropertyIfExists(EntityId id);
}

internal interface IMappingService
{
    List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File> GetMappingFiles();
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSourceProperties();
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetTargetProperties();
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString> GetPropertyValuesOnFiles(List<string> files, string property, EntityId id);
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSavedMappings();
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSavedUserInputMappings();
    bool RevertMappingToInitialState();
}

internal interface IKeyedCollection<TKey, TItem>
{
    TKey GetItem();
    void Fill(TKey key, ItemSource<TItem> source);
    void AddRange(ICollection<TItem> items);
    void Remove(TKey key);
}

internal interface IFileLinker
{
    void Link(LinkTarget target, string path);
    void LinkAll(LinkTarget target, IEnumerable<string> paths);
    bool HasLink(string path);
}

public interface IBoundsInfo : INamedEntity
{
    Vector3D GetMinBound();
    Vector3D GetMaxBound();
    double GetScale();
    bool IsLocked();
}

internal interface IMeshDataReader
{
    MeshHeader GetHeader();
    bool IsEmpty();
    bool IsClosed();
    double GetLength();
    double GetValueAt(uint index);
    PointSink GetEntryAt(uint index);
    char GetCharAt(uint index);
    uint GetIndexOf(char value);
    double GetDistance(uint from, uint to);
    double GetWeight(uint index);
    List<List<Point2D>> GetGroups(uint index);
    bool TryGetName(NameQuery query, bool exact, out string name);
    bool TryGetName(string key, out string name);
    void SetRow(uint index, int[] values);
    uint GetPrevious(uint index);
    void Reset();
}

public interface IProjectDataSource
{
    List<BlockInfo> GetBlocks();
    List<SheetInfo> GetSheets();
    List<LevelInfo> GetLevels();
    List<RoomInfo> GetRooms();
    List<DocumentInfo> GetDocuments();
    List<FamilyInfo> GetFamilies();
    string GetProjectName();
    List<string> GetFileNames();
    string ResolvePath(string basePath, string relativePath);
    Dictionary<string, string> GetProperties(string fileName);
    byte[] GetFileContent(string fileName);
    List<BlockInfo> FilterByNames(List<string> names);
    string ResolveName(string fileName);
    Dictionary<Calbedex.Plugins.Core.Shared.Models.Plugin_AbstractData, string> GetDataMap();
}

internal interface IPluginServices
{
    IDocumentListClient GetAuthService(AuthMode mode);
    IItemClient GetItemClient(AuthMode mode);
    IConfigClient GetConfigService(AuthMode mode);
    IRecordClient GetLogService(AuthMode mode);
    IAuthClient GetApiClient(AuthMode mode);
}

internal interface IElementFactory
{
    SectionElement CreateSection(SectionData data);
    HandleElement CreateHandle(HandleData data);
    BindingElement CreateBinding(BindingData data);
    LayerElement CreateLayer(LayerData data);
    ViewElement CreateView(ViewData data);
    TagElement CreateTag(TagData data);
    FileDownloadInfo CreateDownload(DownloadData data);
}

internal interface ISettingsProvider
{
    IIterableCursor GetSettings();
}

internal interface IPointCloudService
{
    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingData GetProcessingData(string path);
    BimServer.Rendering.PointClouds.Contracts.PointCloudProcessingNode GetProcessingNode(string path);
    void ProcessData(PointCloudSource source, Action<byte[], int, int> onChunk, string path, ref byte[] header, ref byte[] body);
}



internal interface IProjectSession : IAppSession, IDisposable
{
    IConfigStore GetConfigStore();
    ICommandHost GetCommandHost();
    IEventHub GetEventHub();
    IFileStore GetFileStore();
    bool TrySetProperty(string name, EntityId id, object value, bool notify);
    void SetFiles(List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File> files);
}

public abstract class ServiceCommands
{
    public abstract string CommandsNamespace { get; }
}

public interface IDataRepository
{
    List<string> GetNames(long projectId, NameFilter filter);
    LinkInfo GetLinkInfo(long projectId, string key);
    List<BimBuilding> GetBuildings(long projectId);
    VersionInfo GetVersion(long projectId, long? versionId);
    List<TemplateInfo> GetTemplates();
    void DeleteTemplate(string name);
    void AddRecord(string name, long projectId, string path, ScanKind kind, DateTime date, RecordSource source);
    RecordEntry GetRecord(long projectId, string key);
    List<RecordEntry> GetRecords(long projectId);
    List<BimBuilding> FindBuildings(long projectId, string name);
    List<CalbedexLevel> GetRelations(long projectId, List<RelationQuery> queries);
    LinkResult CreateLink(string name, List<string> files, string target, long projectId, bool overwrite);
    LinkEntry GetLink(long projectId, string key);
    List<LinkEntry> GetLinks(long projectId, string key);
    EntryResult AddEntry(long projectId, EntryData data, string comment);
    EntryResult AddEntryFrom(long projectId, EntrySource source);
    List<HistoryEntry> GetHistory(long projectId);
}

internal interface IXmlPayloadReader
{
    byte[] ReadPayload(XElement element, string name);
    Stream OpenStream(XElement element, string name);
}

internal interface IValidator
{
    void Register(ValidationTarget target);
    bool Validate(ValidationTarget target, ValidationContext context);
}

internal interface IErrorLogger
{
    Action<string, Exception> Error { get; set; }
    Action<string> GetLogger();
    void SetLogger(Action<string> logger);
    string GetLastError();
    void LogMessage(string message);
    KeyPair GetDocument(string key);
    KeyPair GetOrCreate(string key, string value, Func<string, string, KeyPair> factory);
    string GetNameOf(KeyPair pair);
}

internal interface IConverter<T>
{
    string Format(T value);
    T Parse(object value);
}

internal interface INamedNode
{
    string GetName();
    INamedNode Merge(INamedNode other);
    bool HasChildren();
}
