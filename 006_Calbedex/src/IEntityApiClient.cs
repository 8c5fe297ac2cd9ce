using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IEntityApiClient
{
    ICollection<EntityItem> GetEntities(string projectId);
    Task<ICollection<EntityItem>> GetEntitiesAsync(string projectId, CancellationToken cancellationToken);
    ICollection<EntityItem> SaveEntities(string projectId, IEnumerable<EntityItem> entities, bool? overwrite);
    Task<ICollection<EntityItem>> SaveEntitiesAsync(string projectId, IEnumerable<EntityItem> entities, bool? overwrite, CancellationToken cancellationToken);
    ClientContext GetEntity(string id);
    Task<ClientContext> GetEntityAsync(string id, CancellationToken cancellationToken);
}
