using System;
using System.Collections.Generic;
using System.IO;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;


public interface IModelQueryService
{
    ModelQueryResult QueryModels(List<ModelQuery> queries);
    ModelIdQueryResult QueryModelsByIds(List<long> ids);
}








internal interface IStreamConsumer
{
    void Consume(Stream stream);
}

internal interface IActionRegistry
{
    void SubscribeAction(string name, Action action);
    void UnsubscribeAction(string name, Action action);
    void Refresh();
}




internal interface IServiceFactory
{
    IItemsClient2 GetSettingsStore(TokenKind kind);
    IAttachmentsClient GetAttachmentsClient(TokenKind kind);
    IItemsClient GetItemsClient(TokenKind kind);
    IFileServiceClient GetFileService(TokenKind kind);
    IKeyedClient GetClient(TokenKind kind);
}





internal interface IClashTestService
{
    List<Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestReferenceModel> GetClashTests();
    void SelectClashTest();
    Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestModel GetClashTestMetaData(string testId);
    /// <summary>
    /// Results are paged: start is the first index and count is the page size.
    /// </summary>
    List<Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel> GetBatchClashResult(string testId, int start, int count);
    void OpenImportClashWindow(string testId, string title);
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
    /// overwrite decides whether an existing value may be replaced; the bool result reports whether
    /// the value was set.
    /// </summary>
    bool TrySetProperty(string name, EntityId id, object value, bool overwrite);
    void SetFiles(List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File> files);
}

internal interface ITokenStore
{
    string GetToken();
    void SetToken(string token);
}










/// <summary>
/// values carries numeric arguments separately from the object arguments.
/// </summary>
internal delegate object ScriptCallback(ScriptHost host, object[] arguments, float[] values);
