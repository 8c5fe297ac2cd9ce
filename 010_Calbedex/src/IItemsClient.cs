using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemsClient
{
    ICollection<TenderRequest> GetItems(string id);
    Task<ICollection<TenderRequest>> GetItemsAsync(string id, CancellationToken cancellationToken);
    ICollection<TenderRequest> PutItems(string id, IEnumerable<TenderRequest> body, bool? overwrite);
    Task<ICollection<TenderRequest>> PutItemsAsync(string id, IEnumerable<TenderRequest> body, bool? overwrite, CancellationToken cancellationToken);
    ShardInfo GetItem(string id);
    Task<ShardInfo> GetItemAsync(string id, CancellationToken cancellationToken);
}
