/*
 * Declares the service contracts that the plugin's parts depend on instead of concrete classes.
 * They cover level and file mapping, entity persistence hooks, connection and progress reporting,
 * logging, resource requests, chunked data reading, dialogs and client registration. Several
 * contracts pair Add and Remove methods for a handler in place of C# events, so a subscriber
 * detaches by passing the same delegate to the Remove method. Types from the model and repository
 * files appear as arguments and results, such as EntityStore in IEntityHandler, ServiceSettings in
 * IClientService and the RequestBase-derived requests in IResourceResolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

using BimServer.Rendering.PointClouds.Contracts;

using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IMappingBuilder
{
  /// <summary>
  /// Takes both level lists and returns one mapping list. BuildMappingReport then takes that list
  /// back, together with the target levels and name-to-elevation pairs, to build its text.
  /// </summary>
  List<PluginWeb_LevelMapping> BuildLevelMappings(List<SourceLevel> sourceLevels, List<TargetLevel> targetLevels);

  StringBuilder BuildMappingReport(List<PluginWeb_LevelMapping> mappings, List<TargetLevel> targetLevels, List<KeyValuePair<string, double>> elevations);
}

/// <summary>
/// The constraint makes T refer to itself, and EntityStore's Save, Load and Refresh repeat it. As a
/// result, only handler types that implement this interface for themselves and have a parameterless
/// constructor can be stored. OnLoad and OnDelete receive the EntityStore involved.
/// </summary>
internal interface IEntityHandler<T> where T : class, IEntityHandler<T>, new()
{
  void OnLoad(EntityStore store);

  void OnDelete(EntityStore store);
}

public interface IPlacement : IIdentifiedItem
{
  Vector3 GetOrigin();

  Vector3 GetDirection();

  double GetRotation();

  bool IsFlipped();
}

internal interface IArgumentBinder
{
  void Bind(ArgumentInfo[] parameters, object[] arguments);
}

public interface IFieldDescriptor
{
  /// <summary>
  /// The default is a nullable BimBuildingId, so "no default" is expressed as null rather than as a
  /// special id.
  /// </summary>
  BimBuildingId? GetDefaultValue();

  void SetDefaultValue(BimBuildingId? value);

  List<IDocumentInfo> GetAllowedValues();

  string GetLabel();
}

internal interface IAsyncProducer<T>
{
  Task<T> ProduceAsync();
}

internal interface IPropertySink
{
  void SetProperty(NodeBase node);

  void SetName(string name);
}

internal interface IConnectionHost
{
  void AddStatusChangedHandler(EventHandler<ProgramInfo> handler);

  void RemoveStatusChangedHandler(EventHandler<ProgramInfo> handler);

  void AddBusyChangedHandler(EventHandler<bool> handler);

  void RemoveBusyChangedHandler(EventHandler<bool> handler);

  /// <summary>
  /// resolveUrl and translate are caller-supplied string-to-string callbacks, and ownerHandle is
  /// passed through as a native handle. The returned ProgramInfo is the same type that the
  /// status-changed handlers receive.
  /// </summary>
  ProgramInfo Connect(string serverAddress, Func<string, string> resolveUrl, IntPtr ownerHandle, string clientName, Func<string, string> translate);

  void Disconnect();

  NetworkCredential GetCredentials();
}

internal interface ILogger
{
  /// <summary>
  /// A settable delegate taking a message and an exception. It is separate from the message-only
  /// handler reached through GetErrorHandler and SetErrorHandler.
  /// </summary>
  Action<string, Exception> Error
  {
    get;
    set;
  }

  Action<string> GetErrorHandler();

  void SetErrorHandler(Action<string> handler);

  string GetLogPath();

  void SetLogPath(string path);

  NamePair CreateEntry(string name);

  /// <summary>
  /// Unlike CreateEntry, this method has the caller supply the factory that builds the NamePair
  /// from the name and description.
  /// </summary>
  NamePair CreateEntryWithFactory(string name, string description, Func<string, string, NamePair> factory);

  string FormatEntry(NamePair entry);
}

public interface ICadFileInfo
{
  string NativeCadName
  {
    get;
  }

  string Title
  {
    get;
  }

  string FileName
  {
    get;
  }

  string NativeFileGuid
  {
    get;
  }

  PluginWeb_Property GetPropertyIfExists(BimBuildingId propertyId);
}

/// <summary>
/// CanCommit lets a caller test an item before calling Commit. Initialize returns a state value
/// whose type the implementer chooses through TState.
/// </summary>
internal interface ICommitter<TItem, TState>
{
  void Commit(TItem item);

  bool CanCommit(TItem item);

  TState Initialize();
}

internal interface IPointCloudProvider
{
  PointCloudProcessingData GetProcessingData(string id);

  PointCloudProcessingNode GetProcessingNode(string id);

  /// <summary>
  /// positions and colors are passed by ref, so the implementation can replace the caller's arrays,
  /// not just fill them.
  /// </summary>
  void ReadPoints(ResourceKey key, Action<byte[], int, int> onChunk, string path, ref byte[] positions, ref byte[] colors);
}

internal interface IMappingSource
{
  List<PluginWeb_File> GetMappingFiles();

  List<KeyValueRpc_IdString> GetSourceProperties();

  List<KeyValueRpc_IdString> GetTargetProperties();

  /// <summary>
  /// Reads one named property's values across the given file ids for a building, returned as string
  /// key-value pairs.
  /// </summary>
  List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileIds, string propertyName, BimBuildingId buildingId);

  List<KeyValueRpc_IdString> GetSavedMappings();

  List<KeyValueRpc_IdString> GetSavedUserInputMappings();

  bool RevertMappingToInitialState();
}

public interface IServiceHost : IDisposable
{
  void Register(IClientService client);

  void Start();

  /// <summary>
  /// CommandType must derive from ServiceCommands, the same constraint
  /// IClientService.RegisterCommands uses.
  /// </summary>
  void RegisterCommands<CommandType>(IClientService client, List<CommandType> commands, Uri uri) where CommandType : ServiceCommands;

  void Unregister(IClientService client);

  IClientService GetClient(string name);

  IClientService GetDefaultClient();

  IClientService GetActiveClient();

  void Stop();

  /// <summary>
  /// The new() constraint allows ClientServiceType to be constructed without arguments before it is
  /// handed to the action.
  /// </summary>
  void UseService<ClientServiceType>(IClientService client, Action<ClientServiceType> action) where ClientServiceType : BaseClientService, new();

  bool IsRegistered(IClientService client);

  void Log(string message);

  IntPtr GetHandle();
}

internal interface IStringConverter<T>
{
  string ConvertToString(T value);

  T FromValue(object value);
}

internal interface IDisciplineResolver
{
  PluginWeb_DisciplineSelection ResolveDiscipline(PluginWeb_DisciplineSelection selection, List<PluginWeb_PropertyChanges> changes, List<KeyValueRpc_IdString> properties);
}

/// <summary>
/// Extending IEquatable means implementations define how two tags compare. IsValid lets callers
/// check a tag before relying on its parts or neighbours.
/// </summary>
internal interface IVersionTag : IEquatable<IVersionTag>
{
  string GetTag();

  IReadOnlyList<string> GetParts();

  IVersionTag GetNext();

  IVersionTag GetPrevious();

  bool IsValid();
}

internal interface IChunkReader
{
  ChunkHeader GetHeader();

  bool IsLoaded();

  bool HasData();

  double GetScale();

  double GetValueAt(uint index);

  BoundingBox2 GetCell(uint index);

  char GetCharAt(uint index);

  uint GetIndexOf(char character);

  double GetRange(uint first, uint second);

  double GetSum(uint index);

  List<List<Point2>> GetOutlines(uint index);

  /// <summary>
  /// Both TryLoad overloads report the outcome as a bool and give an error message through the out
  /// parameter. Only the ChunkSource overload takes a force flag.
  /// </summary>
  bool TryLoad(ChunkSource source, bool force, out string error);

  bool TryLoad(string path, out string error);

  /// <summary>
  /// Fills an int array that the caller allocates, so the caller decides its length.
  /// </summary>
  void FillIndices(uint index, int[] indices);

  uint GetFlags(uint index);

  void Reset();
}

public interface ICustomButtonProvider
{
  PluginWeb_CustomButton GetCustomButton();

  void OnCustomButtonClicked(ButtonContext context, List<string> values);
}

internal interface IProgressSource
{
  void AddProgressHandler(EventHandler<ProgramInfo> handler);

  void RemoveProgressHandler(EventHandler<ProgramInfo> handler);

  void AddCompletedHandler(EventHandler<bool> handler);

  void RemoveCompletedHandler(EventHandler<bool> handler);

  bool IsRunning();

  ProgramInfo GetProgress(IntPtr handle);

  void Cancel();
}

internal interface IClashTestService
{
  List<ClashTestReferenceModel> GetClashTests();

  void SelectClashTest();

  ClashTestModel GetClashTestMetaData(string clashTestId);

  List<ClashResultModel> GetBatchClashResult(string clashTestId, int skip, int take);

  void OpenImportClashWindow(string clashTestId, string clashResultId);
}

/// <summary>
/// Each method takes one request object and returns its paired result type. For example,
/// ResolveFolders takes FolderRequest, which derives from RequestBase&lt;FolderCollection&gt;, and
/// returns FolderCollection.
/// </summary>
internal interface IResourceResolver
{
  SiteRightsResult ResolveA(SiteRights request);

  ProjectList ResolveB(ProjectListRequest request);

  ProjectContext ResolveC(ProjectContextRequest request);

  FolderCollection ResolveFolders(FolderRequest request);

  LanguagePack ResolveLanguage(LanguageRequest request);

  DataResult ResolveE(DataRequest request);

  RecentProjectState ResolveF(RecentProjectRequest request);

  ProjectNoticeResult ResolveG(ProjectNotice request);

  UploadDataResult ResolveH(UploadDataRequest request);

  ProjectsResult ResolveProjects(ProjectRequest request);

  ProjectNode ResolveProject(ProjectRequest2 request);

  LayerResult ResolveI(LayerRequest request);

  FlowSettings ResolveJ(ProjectScope request);

  ChangesResult ResolveK(ChangesRequest request);

  ModelResponse ResolveL(ProjectBuildingModels request);

  FolderResult ResolveM(FolderRequest2 request);
}

public interface IDocumentSource
{
  void AddChangedHandler(EventHandler<EventArgs> handler);

  void RemoveChangedHandler(EventHandler<EventArgs> handler);

  string GetPath();

  IProjectService GetOwner();

  string GetTitle();

  string GetFileName();

  /// <summary>
  /// isComplete comes back alongside the entries, so a caller can tell whether the returned list is
  /// complete.
  /// </summary>
  List<KeyValuePair<string, IModelEntry>> GetEntries(out bool isComplete);

  void Open(long id);

  void OpenPath(string path);
}

internal interface ICommentBoxView
{
  void SelectFile(string fileId);

  void SelectModel(BoxCommentLocationModel model);

  BoxCommentLocationModel GetModel();

  string GetScreenShot();

  bool CanCreate();
}

public interface IDialogWindow
{
  string Title
  {
    get;
    set;
  }

  double GetHeight();

  void SetHeight(double height);

  System.Windows.SizeToContent GetSizeToContent();

  void SetSizeToContent(System.Windows.SizeToContent sizeToContent);

  double Width
  {
    get;
    set;
  }

  void AddClosingHandler(CancelEventHandler handler);

  void RemoveClosingHandler(CancelEventHandler handler);

  bool? GetDialogResult();

  bool? GetIsTopmost();

  void SetDialogResult(bool? result);

  void Close();

  DialogContent GetContent();
}

internal interface IMappingResolver
{
  MappingResult ResolveMapping(MappingRequest request, List<MappingEntry> entries);
}

internal interface ILocalFileMapper
{
  /// <summary>
  /// Merges local files, remote files and two kinds of stored mappings into one list. SplitMappings
  /// goes the other way, returning local and user mappings as a tuple in the same order as
  /// GetFirstGroup and GetSecondGroup.
  /// </summary>
  List<PluginWeb_LocalFileMappingData> BuildLocalMappings(List<LocalFile> localFiles, List<RemoteFile> remoteFiles, List<LocalMapping> localMappings, List<UserMapping> userMappings);

  (List<LocalMapping>, List<UserMapping>) SplitMappings(List<PluginWeb_LocalFileMappingData> mappings);

  List<LocalMapping> GetFirstGroup();

  List<UserMapping> GetSecondGroup();
}

internal interface IBinaryStream
{
  void SetStream(Stream stream);

  void Initialize();

  void Release();

  byte ReadByte(int offset);

  uint ReadUInt(int offset, uint mask, uint shift);

  uint GetPosition();
}

internal interface IRangeSetter
{
  void SetRange(long start, long end);
}

public interface IEnvironmentInfo
{
  string GetName();

  Calbedex.Plugins.Core.RPC.Environment GetEnvironment();

  bool IsRunning();

  bool IsReady();

  bool IsOnline();

  bool IsFeatureEnabled(PluginFeature feature, bool defaultValue);

  string GetVersion();

  string GetBuild();
}

internal interface IClientFactory
{
  /// <summary>
  /// Each method builds one of the generated client interfaces for the given AuthMethod value.
  /// </summary>
  IRecordsClient CreateRecordsClient(AuthMethod authMethod);

  IIssuesClient CreateIssuesClient(AuthMethod authMethod);

  ISheetsClient CreateBetClient(AuthMethod authMethod);

  IItemsClient CreateItemsClient(AuthMethod authMethod);

  IFilesClient CreateMtClient(AuthMethod authMethod);
}

public interface IClientService : IDisposable
{
  void AddHandler(EventHandler handler);

  void RemoveHandler(EventHandler handler);

  string GetBaseUrl();

  /// <summary>
  /// Receives a ServiceSettings value, which carries an error handler, a nullable enabled flag and
  /// the base Uri.
  /// </summary>
  void Initialize(ServiceContext context, string name, ServiceSettings settings);

  void UseService<ClientServiceType>(Action<ClientServiceType> action) where ClientServiceType : BaseClientService, new();

  void Connect();

  void RegisterCommands<ServiceCommandsType>(ServiceCommandsType commands) where ServiceCommandsType : ServiceCommands;

  void SetUri(Uri uri);

  void Disconnect();

  bool IsRegistered();

  IntPtr GetHandle();

  void SetHandle(IntPtr handle);
}

internal interface IBoxCommentPanel
{
  void BoxCommentShow(BimBuildingId id);

  void BoxCommentAdd();
}

internal interface IRuleEvaluator
{
  /// <summary>
  /// Prepare and EvaluateWith both take a WorldData, and only EvaluateWith also takes the RuleSet
  /// to test.
  /// </summary>
  void Prepare(WorldData world);

  bool EvaluateWith(WorldData world, RuleSet rules);
}

internal interface ITreeNode
{
  string GetName();

  ITreeNode FindChild(ITreeNode node);

  bool IsLeaf();
}

internal interface IExportWindow
{
  void ExportFiles(List<string> files, PluginWeb_UploadExportSettings settings);

  bool CustomWindow(string title, List<string> files);
}

/// <summary>
/// Extending IBinaryStream gives a device SetStream, Initialize, Release and the offset-based
/// reads, in addition to its block reads and seeking.
/// </summary>
internal interface IBinaryDevice : IBinaryStream
{
  void Configure(uint first, uint second, uint third, uint fourth);

  uint ReadBlock(uint[] buffer);

  void Seek(uint position);
}

public interface IProjectProvider
{
  List<IProjectMetadata> GetProjects();

  int GetStatus(BimBuildingId id);

  bool IsAvailable();

  List<IFieldDescriptor> GetFileHandlers();
}
