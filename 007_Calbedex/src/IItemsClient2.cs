[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemsClient2
{
    System.Collections.Generic.ICollection<ApiEntry> GetItems(string id, System.Nullable<int> skip, System.Nullable<int> take);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApiEntry>> GetItemsAsync(string id, System.Nullable<int> skip, System.Nullable<int> take, System.Threading.CancellationToken cancellationToken);

    System.Collections.Generic.ICollection<ApiEntry> SaveItems(string id, System.Collections.Generic.IEnumerable<ApiEntry> items, System.Nullable<bool> overwrite);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApiEntry>> SaveItemsAsync(string id, System.Collections.Generic.IEnumerable<ApiEntry> items, System.Nullable<bool> overwrite, System.Threading.CancellationToken cancellationToken);

    ApiResponse GetItem(string id);

    System.Threading.Tasks.Task<ApiResponse> GetItemAsync(string id, System.Threading.CancellationToken cancellationToken);
}
