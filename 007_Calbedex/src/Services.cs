/*
 * Interfaces for the plugin's services: message and dialog display, model and storage queries,
 * project and upload data, native documents, web view sessions and plugin views, plus a script
 * callback delegate. They declare only signatures and generic constraints. Several use types
 * declared in the other files. IServiceFactory returns the generated IItemsClient and
 * IKeyedClient, IWebViewSession.RegisterCommands requires a CacheKeyType, and IPluginView raises
 * SelectionChangedArgs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

internal interface IMessageBridge
{
    /// <summary>
    /// The handler maps a string and an argument array to a string result. The dispatcher receives
    /// an Action, so an implementation can pass the handler call to it to run elsewhere instead of
    /// invoking it inline.
    /// </summary>
    void RegisterScriptHandler(string name, Func<string, object[], string> handler, Action<Action> dispatcher);
    void Shutdown();
    void ShowMessageBox(string title, string message, MessageBoxKind kind, Action onClosed, MessageBoxButtonEntry[] buttons);
    void ShowDialog(DialogRequest request);
    /// <summary>
    /// Takes exactly the same parameters as ShowMessageBox, so the only difference is which method
    /// the call site chooses.
    /// </summary>
    void ShowNonBlockingMessageBox(string title, string message, MessageBoxKind kind, Action onClosed, MessageBoxButtonEntry[] buttons);
    /// <summary>
    /// The result is nullable, so null is a possible outcome distinct from every MessageBoxChoice
    /// value, and callers must handle it.
    /// </summary>
    MessageBoxChoice? PromptForInput(string title, string message, string defaultValue, string okText, string cancelText);
    /// <summary>
    /// Takes the same UploadOptions as ExecuteCommand but returns an IUploadSession, where
    /// ExecuteCommand returns nothing.
    /// </summary>
    IUploadSession ResolveCommand(UploadSettings.UploadOptions options);
    void ExecuteCommand(UploadSettings.UploadOptions options);
    void SetToolbarState(bool enabled, bool visible);
    void RefreshView();
    NotificationHandle ShowNotification(string title, string message, ButtonSet buttons, MessageIcon icon);
}

public interface IModelQueryService
{
    ModelQueryResult QueryModels(List<ModelQuery> queries);
    ModelIdQueryResult QueryModelsByIds(List<long> ids);
}

/// <summary>
/// Extends IEquatable&lt;IPath&gt;, so implementations used as dictionary keys need Equals(object)
/// and GetHashCode to agree with Equals(IPath). Normalize and Canonicalize return IPath, which lets
/// calls chain.
/// </summary>
internal interface IPath : IEquatable<IPath>
{
    string Describe();
    IReadOnlyList<string> GetSegments();
    IPath Normalize();
    IPath Canonicalize();
    bool IsAbsolute();
}

internal interface ITagWriter
{
    void AddEntry(TagCategory category, string entry);
    void AddEntries(TagCategory category, IEnumerable<string> entries);
    /// <summary>
    /// HasEntry takes no TagCategory, so the lookup cannot be limited to one category.
    /// </summary>
    bool HasEntry(string entry);
}

internal interface IBatchEnumerable<T> : IHandleProvider
{
    IBatchEnumerator<T> GetEnumerator();
}

internal interface IHandleProvider
{
    IHandle GetSourceHandle();
}

internal interface IBatchEnumerator<T> : IHandle, IRefreshable
{
    /// <summary>
    /// The new modifier hides an inherited GetState and retypes its result as T. A caller holding
    /// the base interface type reaches the hidden member instead.
    /// </summary>
    new T GetState();
}


internal interface ICommitter<TValue, TResult>
{
    void Commit(TValue value);
    bool CanCommit(TValue value);
    TResult Initialize();
}

internal interface IStreamConsumer
{
    void Consume(Stream stream);
}

/// <summary>
/// Subscribe and unsubscribe take the same name and delegate, so keep the delegate that was
/// subscribed and pass it again. A fresh lambda with the same body may not compare equal.
/// </summary>
internal interface IActionRegistry
{
    void SubscribeAction(string name, Action action);
    void UnsubscribeAction(string name, Action action);
    void Refresh();
}

internal interface IRuleEvaluator
{
    void Prepare(RuleInput input);
    bool Validate(RuleInput input, RuleOutcome outcome);
}

internal interface IDisciplineSelector
{
    /// <summary>
    /// Returns a selection of the same type it receives, so callers should continue with the
    /// returned object.
    /// </summary>
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_DisciplineSelection ApplyChanges(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_DisciplineSelection selection, List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_PropertyChanges> changes, List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> values);
}

public interface IPluginInfo
{
    string GetTitle();
    Calbedex.Plugins.Core.RPC.Environment GetEnvironment();
    bool IsReady();
    bool IsLoaded();
    bool IsVisible();
    /// <summary>
    /// PluginFeature.Unknown is 0, the value an unset PluginFeature field holds. The bool result is
    /// the call's only outcome signal.
    /// </summary>
    bool SetFeatureEnabled(PluginFeature feature, bool enabled);
    string GetIdentifier();
    string GetVersion();
}

/// <summary>
/// Every getter takes a TokenKind, so one factory can hand out each kind of client for more than
/// one token kind.
/// </summary>
internal interface IServiceFactory
{
    IItemsClient2 GetSettingsStore(TokenKind kind);
    IAttachmentsClient GetAttachmentsClient(TokenKind kind);
    IItemsClient GetItemsClient(TokenKind kind);
    IFileServiceClient GetFileService(TokenKind kind);
    IKeyedClient GetClient(TokenKind kind);
}

public interface IFlagged
{
    bool IsVisibleFlag();
    void SetVisibleFlag(bool value);
    bool IsLockedFlag();
    void SetLockedFlag(bool value);
    bool IsSelectedFlag();
    void SetSelectedFlag(bool value);
}

public interface IModelDescriptor : IIdentified
{
    string GetDisplayName();
    List<ViewMode> GetSupportedViews();
    ContentKind GetContentKind();
    bool IsAvailable();
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString> GetProperties();
}

public interface IRemoteDataClient
{
    List<PluginUploadData> GetSheets();
    List<DocumentData> GetDocuments();
    List<ProjectData> GetIssues();
    List<RevisionData> GetRevisions();
    List<AssetData> GetAssets();
    List<PluginSettingsData> GetUsers();
    string GetCurrentToken();
    List<string> GetNames();
    string ResolveUrl(string baseUrl, string path);
    Dictionary<string, string> ParseQuery(string query);
    byte[] DownloadBytes(string url);
    List<PluginUploadData> GetSheetsByIds(List<string> ids);
    string EncodeValue(string value);
    Dictionary<Calbedex.Plugins.Core.Shared.Models.Plugin_AbstractData, string> GetDataMap();
}

internal interface IStreamRangeCopier
{
    /// <summary>
    /// The offset and length are long, so ranges past 2 GB can be described.
    /// </summary>
    void CopyRange(Stream source, Stream target, long offset, long length, IOffsetUpdater updater);
}

internal interface IClashTestService
{
    List<Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestReferenceModel> GetClashTests();
    void SelectClashTest();
    Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestModel GetClashTestMetaData(string testId);
    /// <summary>
    /// The start and count parameters let the results for one testId be read in slices rather than
    /// all at once.
    /// </summary>
    List<Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel> GetBatchClashResult(string testId, int start, int count);
    void OpenImportClashWindow(string testId, string title);
}

public interface INativeDocument
{
    string NativeCadName { get; }
    string Title { get; }
    string FileName { get; }
    string NativeFileGuid { get; }
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Property GetPropertyIfExists(EntityId id);
}

public interface ICustomButtonProvider
{
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomButton GetCustomButton();
    void ApplyTemplate(PipelineContext context, List<string> values);
}

public interface IProjectRepository
{
    List<IProjectItem> GetFolders();
    IProjectItem FindFolder(EntityId id);
    List<BoxFolder> GetTemplates();
    List<BoxItem> GetFilesByProject(long projectId);
    IFlagged GetFlags(long projectId);
    ProjectSettings GetSettings();
    IProjectItem GetRootFolder();
    EnvironmentInfo GetEnvironmentInfo();
    EntityId CreateChild(EntityId parent, string name);
    void DeleteItem(EntityId id);
    ProjectSnapshot GetSnapshot(long projectId, List<SnapshotFilter> filters);
    LinkResult GetLinks(long projectId, List<LinkFilter> filters);
    void MoveItem(EntityId id, Reference target, List<ValidationTarget> targets, long projectId);
    BatchResult CreateBatch(EntityId parent, List<BatchItem> items);
    IdLookup GetIdsFor(EntityId id, List<long> ids);
}

internal interface IUploadContext : IServiceContext, IDisposable
{
    SessionState GetSession2();
    UploadStorage GetStorage();
    UploadCache GetCache();
    UploadLogger GetLogger2();
    /// <summary>
    /// The bool result is the only outcome signal the signature offers, so callers must check it.
    /// </summary>
    bool TrySetProperty(string name, EntityId id, object value, bool overwrite);
    void SetFiles(List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File> files);
}

internal interface ITokenStore
{
    string GetToken();
    void SetToken(string token);
}

internal interface IMutableCollection<TKey, TItem>
{
    /// <summary>
    /// Create returns a TKey, the same key type that Attach and Remove take, so keys for those
    /// calls can come from Create.
    /// </summary>
    TKey Create();
    void Attach(TKey key, ItemSource<TItem> source);
    void SetItems(ICollection<TItem> items);
    void Remove(TKey key);
}

internal interface IPropertyMapper
{
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> MapToKeyValues(Dictionary<string, string> values);
    /// <summary>
    /// The results parameter is an out parameter, so every normal return assigns it, whichever bool
    /// is returned.
    /// </summary>
    bool ValidateChanges(List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_PropertyChanges> changes, out List<FluentValidation.Results.ValidationResult> results);
    Dictionary<string, string> MapToDictionary(List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> values);
    List<Calbedex.Plugins.Core.Upload.RPC.Models.PropertyValueForFile> ToFileValues(List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_PropertyChanges> changes);
    bool AreEquivalent(Dictionary<string, string> first, Dictionary<string, string> second);
    List<EntityId> FindAdditions(Dictionary<string, string> first, Dictionary<string, string> second);
    List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> MapFromItems(List<BoxProperty> items);
    List<EntityId> FindChanges(Dictionary<string, string> first, Dictionary<string, string> second);
}

public interface IDescriptorCatalog
{
    List<IModelDescriptor> GetDescriptors();
    int GetCountFor(EntityId id);
    bool HasDescriptors();
    List<IFilterSource> GetFilterSources();
}

internal interface IHttpBridge
{
    /// <summary>
    /// Error is a settable delegate property that may be null, so invoke it with a null check.
    /// </summary>
    Action<string, Exception> Error { get; set; }
    Action<string> GetInfoHandler();
    void SetInfoHandler(Action<string> handler);
    string GetBaseUrl();
    void SetBaseUrl(string url);
    NameValueEntry CreateRequest(string path);
    NameValueEntry CreateRequestWith(string path, string body, Func<string, string, NameValueEntry> factory);
    string ReadResponse(NameValueEntry request);
}

public interface IWebViewSession : IDisposable
{
    void AddCloseHandler(EventHandler handler);
    void RemoveCloseHandler(EventHandler handler);
    string GetSessionId();
    void Open(WebViewHost host, string url, ErrorReporter reporter);
    /// <summary>
    /// The constraint requires ClientServiceType to be a BaseClientService with a public
    /// parameterless constructor. An implementation can therefore create the service with new
    /// ClientServiceType() before passing it to action.
    /// </summary>
    void WithService<ClientServiceType>(Action<ClientServiceType> action) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();
    void Start();
    void RegisterCommands<ServiceCommandsType>(ServiceCommandsType commands) where ServiceCommandsType : CacheKeyType;
    void NavigateTo(Uri uri);
    void Reload();
    bool IsConnected();
    IntPtr GetWindowHandle();
    void SetWindowHandle(IntPtr handle);
}

public interface IStorageRepository
{
    List<string> GetNamesFor(long projectId, NameFilter filter);
    ScanInfo GetScanInfo(long projectId, string name);
    List<BimBuilding> GetBuildings(long projectId);
    /// <summary>
    /// The revisionId parameter is nullable, so calls can pass null as well as a specific revision.
    /// </summary>
    RevisionInfo GetRevision(long projectId, long? revisionId);
    List<StorageGroup> GetAllGroups();
    void RemoveEntry(string id);
    void RegisterScan(string name, long projectId, string path, ScanFormat format, DateTime capturedAt, ScanMetadata metadata);
    StorageRecord FindRecord(long projectId, string name);
    List<StorageRecord> GetRecords(long projectId);
    List<BimBuilding> GetEntriesByName(long projectId, string name);
    List<CalbedexLevel> GetFilteredItems(long projectId, List<LevelFilter> filters);
    JobInfo CreateJob(string name, List<string> items, string target, long projectId, bool overwrite);
    BlobInfo GetBlob(long projectId, string name);
    List<BlobInfo> GetBlobs(long projectId, string name);
    FileSegment SaveRecord(long projectId, RecordData data, string name);
    FileSegment SaveRecordAlt(long projectId, RecordDataAlt data);
    List<StorageLink> GetLinks(long projectId);
}

public interface IPluginBinder
{
    void Bind(IPluginView view);
    void Unbind();
}

public interface IPluginView : IPluginInfo
{
    DocumentContext GetDocumentContext();
    IServiceHub GetWindowManager();
    EventHub GetEventHub();
    SelectionService GetSelectionService();
    /// <summary>
    /// Each Add*Handler has a matching Remove*Handler. Pass the same delegate to the remove call so
    /// the view stops holding a reference to the subscriber.
    /// </summary>
    void AddSelectionHandler(EventHandler<SelectionChangedArgs> handler);
    void RemoveSelectionHandler(EventHandler<SelectionChangedArgs> handler);
    void AddLoadedHandler(EventHandler<EventArgs> handler);
    void RemoveLoadedHandler(EventHandler<EventArgs> handler);
    void AddNavigationHandler(EventHandler<ViewNavigationArgs> handler);
    void RemoveNavigationHandler(EventHandler<ViewNavigationArgs> handler);
    void Initialize();
    void ShowItem(Logger2 item);
    void HideItem(Logger2 item);
    void Refresh();
}

internal interface IReadableSession : IDisposable
{
    bool IsReadable();
    bool IsWritable();
}

/// <summary>
/// Takes a ScriptHost, an object argument array and a float array, and returns object, so callers
/// must cast the result to the type they expect.
/// </summary>
internal delegate object ScriptCallback(ScriptHost host, object[] arguments, float[] values);
