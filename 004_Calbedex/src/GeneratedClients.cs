using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IIssueClient {
    ICollection<bxo> GetCollection(string id, int? offset, int? limit);
    Task<ICollection<bxo>> GetCollectionAsync(string id, int? offset, int? limit, CancellationToken cancellationToken);
    ICollection<bxo> PostCollection(string id, IEnumerable<bxo> body, bool? overwrite);
    Task<ICollection<bxo>> PostCollectionAsync(string id, IEnumerable<bxo> body, bool? overwrite, CancellationToken cancellationToken);
    EntityDto GetStatus(string id);
    Task<EntityDto> GetStatusAsync(string id, CancellationToken cancellationToken);
}

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface ICategoryClient {
    ICollection<ca> GetCategories(string id);
    Task<ICollection<ca>> GetCategoriesAsync(string id, CancellationToken cancellationToken);
    ICollection<ca> PostCategories(string id, IEnumerable<ca> body, bool? overwrite);
    Task<ICollection<ca>> PostCategoriesAsync(string id, IEnumerable<ca> body, bool? overwrite, CancellationToken cancellationToken);
    EntityDto FetchStatus(string id);
    Task<EntityDto> FetchStatusAsync(string id, CancellationToken cancellationToken);
}

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IMessageTransformer {
    hl Transform(hl message);
    Task<hl> TransformAsync(hl message, CancellationToken cancellationToken);
}

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IRoomClient {
    ICollection<cfk> GetList(string id, int? offset, int? limit);
    Task<ICollection<cfk>> GetListAsync(string id, int? offset, int? limit, CancellationToken cancellationToken);
    ICollection<cfk> PostList(string id, IEnumerable<cfk> body, bool? overwrite);
    Task<ICollection<cfk>> PostListAsync(string id, IEnumerable<cfk> body, bool? overwrite, CancellationToken cancellationToken);
    EntityDto GetRecord(string id);
    Task<EntityDto> GetRecordAsync(string id, CancellationToken cancellationToken);
}

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IEntryClient {
    ICollection<bbs> GetEntries(string id, int? offset, int? limit);
    Task<ICollection<bbs>> GetEntriesAsync(string id, int? offset, int? limit, CancellationToken cancellationToken);
    ICollection<bbs> PostEntries(string id, IEnumerable<bbs> body, bool? overwrite);
    Task<ICollection<bbs>> PostEntriesAsync(string id, IEnumerable<bbs> body, bool? overwrite, CancellationToken cancellationToken);
    ICollection<bbs> PostEntriesByIds(string id, IEnumerable<string> ids);
    Task<ICollection<bbs>> PostEntriesByIdsAsync(string id, IEnumerable<string> ids, CancellationToken cancellationToken);
    EntityDto GetEntryStatus(string id);
    Task<EntityDto> GetEntryStatusAsync(string id, CancellationToken cancellationToken);
}
