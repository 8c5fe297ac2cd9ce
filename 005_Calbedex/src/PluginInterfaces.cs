/*
 * Declares the public contracts a plugin host provides: a context handing out the API, project,
 * workspace and project source services and a file uploader, along with file entries, flag sets,
 * dialog windows, custom columns and buttons, project data and workspace queries. IPluginContext
 * is the entry point; both it and IProjectSource return an IProjectService, which in turn yields
 * IFileEntry and IFlagSet objects. Many members are paired Get/Set or Is/Set methods rather than
 * properties, and events are exposed as Add/Remove methods taking handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

public interface IPluginContext
{
    IPluginApiService GetPluginApi();

    IProjectService GetProjectService();

    IWorkspaceService GetWorkspaceService();

    IProjectSource GetProjectSource();

    /// <summary>
    /// Returns the IFileUploader that offers whole-file and chunked uploads.
    /// </summary>
    IFileUploader GetFileUploader();

    /// <summary>
    /// Returns the same IPluginApiService type as GetPluginApi, selected by program and version.
    /// </summary>
    IPluginApiService GetApiForProgram(CadProgram program, string version);
}

public interface FileDataBase
{
    string NativeCadName { get; }

    string Title { get; }

    string FileName { get; }

    string NativeFileGuid { get; }

    PluginWeb_Property GetPropertyIfExists(EntityId id);
}

public interface IPropertySelection
{
    /// <summary>
    /// Both accessors use EntityId?, so null can be set and returned alongside real ids.
    /// </summary>
    EntityId? GetPropertyId();

    void SetPropertyId(EntityId? id);

    List<IDisplayItem> GetItems();

    string GetDisplayName();
}

public interface IDialogWindow
{
    string Title { get; set; }

    double GetHeight();

    void SetHeight(double height);

    /// <summary>
    /// Uses the WPF SizeToContent enum, so implementers depend on WPF.
    /// </summary>
    System.Windows.SizeToContent GetSizeToContent();

    void SetSizeToContent(System.Windows.SizeToContent sizeToContent);

    double Width { get; set; }

    /// <summary>
    /// A CancelEventHandler can set Cancel on its event args; RemoveClosing needs an equal
    /// delegate, or the window keeps referencing the handler.
    /// </summary>
    void AddClosing(CancelEventHandler handler);

    void RemoveClosing(CancelEventHandler handler);

    /// <summary>
    /// The result is nullable, so callers handle null apart from true and false.
    /// </summary>
    bool? ShowDialog();

    bool? GetIsChecked();

    void SetDialogResult(bool? result);

    void Close();

    ContentControl GetContent();
}

public interface IProjectSource
{
    void AddChanged(EventHandler<EventArgs> handler);

    void RemoveChanged(EventHandler<EventArgs> handler);

    string GetName();

    IProjectService GetProjectService();

    string GetPath();

    string GetGuid();

    /// <summary>
    /// isComplete is out, so implementations must assign it before every return.
    /// </summary>
    List<KeyValuePair<string, IFileEntry>> GetItems(out bool isComplete);

    /// <summary>
    /// Overloaded for long and string; a string argument binds to the string version, and a null
    /// literal also does, since null cannot convert to long.
    /// </summary>
    void SetProjectId(long projectId);

    void SetProjectId(string projectId);
}

public interface ICustomButtonProvider
{
    PluginWeb_CustomButton GetCustomButton();

    void Configure(ElementHandle element, List<string> values);
}

public interface IFlagSet
{
    bool IsSelected();

    void SetSelected(bool value);

    bool IsExpanded();

    void SetExpanded(bool value);

    bool IsVisible();

    void SetVisible(bool value);
}

public interface IFileEntry
{
    EntityId GetId();

    void SetId(EntityId id);

    string Name { get; set; }

    string GetDescription();

    void SetDescription(string description);

    bool IsHidden();

    void SetHidden(bool value);

    bool IsFavorite();

    void SetFavorite(bool value);

    bool IsDeleted();

    void SetDeleted(bool value);

    /// <summary>
    /// Parent id and size are nullable, so null stays distinct from zero.
    /// </summary>
    long? GetParentId();

    void SetParentId(long? parentId);

    List<ModuleKind> GetTags();

    void SetTags(List<ModuleKind> tags);

    long? GetSize();

    void SetSize(long? size);

    bool IsArchived();

    void SetArchived(bool value);
}

public interface IValueResolver
{
    IPluginSession Resolve(IConnectionSession session);
}

public interface ICustomColumnHost
{
    void AddColumn(PluginWeb_CustomColumn column);

    void SetButtonProvider(ICustomButtonProvider provider);

    void SetEnabled(bool enabled);
}

public interface IProjectService
{
    List<IFileEntry> GetFiles();

    IFileEntry GetFile(EntityId id);

    List<BoxFolderSource> GetFolders();

    List<BoxFileInfo> GetRevisions(long fileId);

    IFlagSet GetFlags(long fileId);

    LocalizationBundle GetSettings();

    IFileEntry GetRootFile();

    CurrentUser GetCurrentUser();

    EntityId RenameFile(EntityId id, string name);

    void DeleteFile(EntityId id);

    ItemSet CreateFolder(long parentId, List<FileEntry2> entries);

    NamedItemGroup CreateItemSet(long parentId, List<ItemDraft> drafts);

    void MoveFile(EntityId id, MoveTarget target, List<MoveItem> items, long folderId);

    LinkSet GetLinks(EntityId id, List<FileInfoSource> sources);

    CopyResult CopyFile(EntityId id, List<long> targetIds);
}

public interface IProjectDataProvider
{
    List<SheetInfo2> GetSheets();

    List<PluginOptions> GetLayers();

    List<ModelRecord> GetViewports();

    List<DrawingInfo> GetDrawings();

    List<FileKind> GetModels();

    /// <summary>
    /// Returns ExtendedPluginData, the subclass adding IsEnabled and IsReadOnly to
    /// Plugin_AbstractData.
    /// </summary>
    List<ExtendedPluginData> GetPluginData();

    string GetProjectName();

    List<string> GetNames();

    string GetValue(string section, string key);

    Dictionary<string, string> GetProperties(string name);

    byte[] GetBytes(string name);

    List<SheetInfo2> GetSheetsByName(List<string> names);

    string GetSignature(string name);

    /// <summary>
    /// Keys are typed as the base Plugin_AbstractData, so ExtendedPluginData instances can serve as
    /// keys, looked up by that type's equality.
    /// </summary>
    Dictionary<Plugin_AbstractData, string> GetPluginMap();
}

public interface IPluginApiService
{
    List<string> ListFileNames(long projectId, FileFilter filter);

    ItemLists GetItemLists(long projectId, string name);

    List<BimBuilding> ListBuildings(long projectId);

    RevisionDetail GetRevision(long projectId, long? revisionId);

    List<ItemGroup> ListProjects();

    void SetContext(string context);

    /// <summary>
    /// kind is an ImageKind whose Unknown is -1 and Invalid is 0, so a default ImageKind value is
    /// Invalid, not Unknown.
    /// </summary>
    void RegisterUpload(string fileName, long projectId, string folder, ImageKind kind, DateTime capturedAt, ObjectKind objectKind);

    CaptureGroup GetFolder(long projectId, string name);

    List<CaptureGroup> ListFolders(long projectId);

    List<BimBuilding> ListItemsByName(long projectId, string name);

    List<CalbedexLevel> ListByFilters(long projectId, List<ConfigEntry> filters);

    /// <summary>
    /// size is a long, so files past the int range can be described.
    /// </summary>
    UploadSession CreateUpload(string fileName, List<string> parts, string description, long size, bool overwrite);

    ExportTarget GetProperty(long projectId, string name);

    List<ExportTarget> ListProperties(long projectId, string name);

    BuildingModelInfo CreateLink(long projectId, LinkRequest request, string name);

    BuildingModelInfo CreateLinkFromModel(long projectId, ModelLinkRequest request);

    List<BoundingVolumeData> ListMembers(long projectId);
}

public interface IWorkspaceService
{
    List<FmBuildingRecord> GetWorkspaces();

    void SetMode(int mode);

    bool Submit(ProcessRequest request);

    BatchResult GetBatch(List<long> ids);

    List<NamedItem2> FindByName(string name);

    NamedItem2 FindByCode(string code);
}
