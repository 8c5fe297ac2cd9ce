using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IAccessClient
{
    ICollection<AccessEntry> GetAccessList(string id);
    Task<ICollection<AccessEntry>> GetAccessListAsync(string id, CancellationToken cancellationToken);
    ICollection<AccessEntry> UpdateAccessList(string id, IEnumerable<AccessEntry> body, bool? overwrite);
    Task<ICollection<AccessEntry>> UpdateAccessListAsync(string id, IEnumerable<AccessEntry> body, bool? overwrite, CancellationToken cancellationToken);
    AccessStatus GetAccessStatus(string id);
    Task<AccessStatus> GetAccessStatusAsync(string id, CancellationToken cancellationToken);
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemClient
{
    ICollection<ItemRecord> GetItemPage(string id, int? skip, int? take);
    Task<ICollection<ItemRecord>> GetItemPageAsync(string id, int? skip, int? take, CancellationToken cancellationToken);
    ICollection<ItemRecord> UpdateItems(string id, IEnumerable<ItemRecord> body, bool? overwrite);
    Task<ICollection<ItemRecord>> UpdateItemsAsync(string id, IEnumerable<ItemRecord> body, bool? overwrite, CancellationToken cancellationToken);
    AccessStatus GetItemStatus(string id);
    Task<AccessStatus> GetItemStatusAsync(string id, CancellationToken cancellationToken);
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IRequestProcessor
{
    RequestEnvelope ProcessRequest(RequestEnvelope request);
    Task<RequestEnvelope> ProcessRequestAsync(RequestEnvelope request, CancellationToken cancellationToken);
}

public interface IProjectApi
{
    List<string> GetFieldValues(long projectId, NameFilter filter);
    ProjectFile GetFileByName(long projectId, string name);
    List<ProjectFolder> GetFolders(long projectId);
    RevisionInfo GetRevisionInfo(long projectId, long? revisionId);
    List<ProjectSummary> GetAllProjects();
    void SetContext(string value);
    void CreateFileRecord(string name, long projectId, string path, RecordKind kind, System.DateTime timestamp, RecordSource source);
    LinkedItem GetLinkedItem(long projectId, string name);
    List<LinkedItem> GetLinkedItems(long projectId);
    List<ProjectFolder> GetFoldersByName(long projectId, string name);
    List<CalbedexLevel> GetMatchingRecords(long projectId, List<LevelQuery> queries);
    WorkItem CreateWorkItem(string title, List<string> values, string description, long projectId, bool flag);
    ProjectUser GetUserByName(long projectId, string name);
    List<ProjectUser> GetUsersByName(long projectId, string name);
    RecordResult UpdateRecord(long projectId, RecordUpdate update, string name);
    RecordResult ReplaceRecord(long projectId, RecordReplacement replacement);
    List<Assignment> GetAssignments(long projectId);
}

public interface IModelApi
{
    List<IFacilityBuilding> GetCatalogs();
    void SetPageSize(int pageSize);
    bool ValidateRequest(ValidationRequest request);
    ItemBatch GetItemsByIds(List<long> ids);
    List<CatalogItem> SearchItems(string text);
    CatalogItem GetItemByName(string name);
}
