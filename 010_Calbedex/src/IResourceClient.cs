using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IResourceClient {
    ICollection<ShardInfo> GetResources(bool? includeAll);
    Task<ICollection<ShardInfo>> GetResourcesAsync(bool? includeAll, CancellationToken cancellationToken);
    ShardInfo PostResource(ShardInfo body);
    Task<ShardInfo> PostResourceAsync(ShardInfo body, CancellationToken cancellationToken);
    ShardInfo GetResource(string id);
    Task<ShardInfo> GetResourceAsync(string id, CancellationToken cancellationToken);
    ShardInfo PutResource(string id, ShardInfo body);
    Task<ShardInfo> PutResourceAsync(string id, ShardInfo body, CancellationToken cancellationToken);
    void DeleteResource(string id);
    Task DeleteResourceAsync(string id, CancellationToken cancellationToken);
    ShardInfo GetDefaultResource();
    Task<ShardInfo> GetDefaultResourceAsync(CancellationToken cancellationToken);
}
