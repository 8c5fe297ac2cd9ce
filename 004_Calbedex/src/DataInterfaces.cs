/*
 * Declares the data-access contracts the plugin works against, with no implementations.
 * IProjectApi reaches project content by numeric project id: files, folders, revisions, sheets,
 * metadata, links, uploads and batch submissions. IProjectDataSource reads the open project's
 * lists and settings, plus byte and token values by string key. IPluginConfig reads typed
 * configuration values by PluginConfigKey. In IServiceLocator and IPluginFactory, each method maps
 * one request type to one reply type, and the generic interfaces describe commit, repository and
 * value-conversion steps.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IModelFilter {
    void Apply(awn model);
    bool Matches(awn model, ayf item);
}

public interface IProjectApi {
    List<string> GetFileNames(long projectId, aav kind);
    i FindFolder(long projectId, string path);
    List<vw> GetRevisions(long fileId);
    /// <summary>
    /// parentId is nullable, so a folder can be requested without a parent id; what null means is
    /// left to the implementation.
    /// </summary>
    aaw CreateFolder(long projectId, long? parentId);
    List<rk> GetRecords();
    void SetContext(string value);
    void UploadFile(string path, long folderId, string name, ImageKind kind, DateTime modified, bbi options);
    ng GetItem(long projectId, string id);
    List<ng> GetItems(long projectId);
    List<vw> FindRevisions(long projectId, string name);
    List<ProjectInfo> GetProjectInfos(long companyId, List<bcb> items);
    BatchState SubmitBatch(string name, List<string> files, string folder, long projectId, bool overwrite);
    sz GetSheet(long projectId, string id);
    List<sz> GetSheets(long projectId, string filter);
    cfr GetMetadata(long projectId, bao source, string key);
    cfr GetMetadataForModel(long projectId, ahq model);
    List<ls> GetLinks(long projectId);
}

public interface IProjectDataSource {
    List<lu> GetLayers();
    List<bxh> GetViews();
    List<yk> GetDrawings();
    List<bsa> GetModels();
    List<aik> GetDocuments();
    List<ViewerOptionsData> GetPlugins();
    string GetProjectName();
    List<string> GetTags();
    /// <summary>
    /// GetSetting returns one value by section and key, while GetSettingsMap returns a whole
    /// section as key/value pairs, which suits reading many keys at once.
    /// </summary>
    string GetSetting(string section, string key);
    Dictionary<string, string> GetSettingsMap(string section);
    byte[] GetBytes(string key);
    List<lu> GetLayersByIds(List<string> ids);
    string GetToken(string key);
    Dictionary<Plugin_AbstractData, string> GetPluginData();
}

internal interface IPluginConfig {
    string GetString(PluginConfigKey key);
    bool GetBool(PluginConfigKey key);
    int GetInt(PluginConfigKey key);
    double GetDouble(PluginConfigKey key);
    IReadOnlyList<bnf> GetPrograms(CadProgram program);
}

internal interface IServiceLocator {
    xu ResolveSession(sm request);
    ProjectListReply ResolveProjects(mc request);
    bcp ResolveTeam(wr request);
    FolderReply ResolveFolders(FolderQuery request);
    LocalizationData ResolveDocument(ProjectRequest request);
    adx ResolveTemplate(cad request);
    UserSettings ResolveReport(fi request);
    bgg ResolvePlugin(bji request);
    bjj ResolveTheme(bsr request);
    bbj ResolveTasks(TaskQuery request);
    ProjectReply ResolveProjectInfo(ProjectQuery request);
    qa ResolveMember(dq request);
    oa ResolveRole(bms request);
    ll ResolveSettings(aur request);
    ServerResponseRequest ResolveSurface(BuildingModelRequest request);
    beo ResolveFolder(FolderRequest request);
}

internal interface IPluginFactory {
    adh ResolveAdapter(xc request);
    ald ResolveMapper(blq request);
    ka ResolveLoader(abk request);
    bur ResolveBuilder(blp request);
    FileListResponse ResolveFileList(tt request);
    za ResolveGate(bxq request);
    FileDownloadInfo ResolveHandler(buq request);
}

internal interface IFileMapper {
    /// <summary>
    /// BuildMappingData combines drawings, layers, files and links into mapping records, and
    /// SplitMappingData turns such records back into the same rg file and ol link list types, so
    /// the two form a round trip.
    /// </summary>
    List<PluginWeb_LocalFileMappingData> BuildMappingData(List<yk> drawings, List<lu> layers, List<rg> files, List<ol> links);
    (List<rg>, List<ol>) SplitMappingData(List<PluginWeb_LocalFileMappingData> mappingData);
    List<rg> GetMappedFiles();
    List<ol> GetMappedLinks();
}

/// <summary>
/// CanCommit lets a caller test an item before handing it to Commit, and Initialize produces the
/// TResult without taking any item.
/// </summary>
internal interface ICommitHandler<TItem, TResult> {
    void Commit(TItem item);
    bool CanCommit(TItem item);
    TResult Initialize();
}

internal interface IRepository<TItem, TElement> {
    TItem Create();
    void Register(TItem item, caa<TElement> source);
    void AddRange(ICollection<TElement> elements);
    void Remove(TItem item);
}

/// <summary>
/// Deserialize takes object rather than string, so its input is not limited to what Serialize
/// wrote.
/// </summary>
internal interface IValueConverter<T> {
    string Serialize(T value);
    T Deserialize(object value);
}

internal interface IPlaneBuilder {
    acb BuildPlanes(aqf box, List<im> planes);
}

internal interface IExportBridge {
    void ExportFiles(List<string> files, PluginWeb_UploadExportSettings settings);
    bool CustomWindow(string title, List<string> files);
}
