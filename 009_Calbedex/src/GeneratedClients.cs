using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemsClient
{
  ICollection<ItemModel> GetAllItems(bool? includeAll);

  Task<ICollection<ItemModel>> GetAllItemsAsync(bool? includeAll, CancellationToken cancellationToken);

  ItemModel CreateItem(ItemModel item);

  Task<ItemModel> CreateItemAsync(ItemModel item, CancellationToken cancellationToken);

  ItemModel GetItem(string id);

  Task<ItemModel> GetItemAsync(string id, CancellationToken cancellationToken);

  ItemModel UpdateItem(string id, ItemModel item);

  Task<ItemModel> UpdateItemAsync(string id, ItemModel item, CancellationToken cancellationToken);

  void DeleteItem(string id);

  Task DeleteItemAsync(string id, CancellationToken cancellationToken);

  ItemModel GetCurrentItem();

  Task<ItemModel> GetCurrentItemAsync(CancellationToken cancellationToken);
}

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IIssuesClient
{
  ICollection<IssueModel> GetIssues(string id);

  Task<ICollection<IssueModel>> GetIssuesAsync(string id, CancellationToken cancellationToken);

  ICollection<IssueModel> UpdateIssues(string id, IEnumerable<IssueModel> issues, bool? overwrite);

  Task<ICollection<IssueModel>> UpdateIssuesAsync(string id, IEnumerable<IssueModel> issues, bool? overwrite, CancellationToken cancellationToken);

  ItemModel GetIssue(string id);

  Task<ItemModel> GetIssueAsync(string id, CancellationToken cancellationToken);
}

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IRecordsClient
{
  ICollection<RecordModel> GetRecords(string id, int? skip, int? take);

  Task<ICollection<RecordModel>> GetRecordsAsync(string id, int? skip, int? take, CancellationToken cancellationToken);

  ICollection<RecordModel> UpdateRecords(string id, IEnumerable<RecordModel> records, bool? overwrite);

  Task<ICollection<RecordModel>> UpdateRecordsAsync(string id, IEnumerable<RecordModel> records, bool? overwrite, CancellationToken cancellationToken);

  ItemModel GetRecord(string id);

  Task<ItemModel> GetRecordAsync(string id, CancellationToken cancellationToken);
}
