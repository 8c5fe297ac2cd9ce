using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemClient
{
    ICollection<ItemRecord> GetItems(string id, int? offset, int? limit);
    Task<ICollection<ItemRecord>> GetItemsAsync(string id, int? offset, int? limit, CancellationToken cancellationToken);
    ICollection<ItemRecord> PutItems(string id, IEnumerable<ItemRecord> body, bool? overwrite);
    Task<ICollection<ItemRecord>> PutItemsAsync(string id, IEnumerable<ItemRecord> body, bool? overwrite, CancellationToken cancellationToken);
    ShardInfo GetItem(string id);
    Task<ShardInfo> GetItemAsync(string id, CancellationToken cancellationToken);
}
