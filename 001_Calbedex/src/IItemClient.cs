/*
 * Client contract that reads and bulk-updates ItemEntry collections under a string id and fetches
 * one RecordDto, each in a blocking and an async form.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[global::System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemClient
{
    ICollection<ItemEntry> GetItems(string id);
    Task<ICollection<ItemEntry>> GetItemsAsync(string id, CancellationToken cancellationToken);
    /// <summary>
    /// overwrite is nullable and may be omitted, and the updated collection is returned.
    /// </summary>
    ICollection<ItemEntry> UpdateItems(string id, IEnumerable<ItemEntry> items, bool? overwrite);
    /// <summary>
    /// cancellationToken lets the caller cancel the async update.
    /// </summary>
    Task<ICollection<ItemEntry>> UpdateItemsAsync(string id, IEnumerable<ItemEntry> items, bool? overwrite, CancellationToken cancellationToken);
    RecordDto GetItem(string id);
    Task<RecordDto> GetItemAsync(string id, CancellationToken cancellationToken);
}
