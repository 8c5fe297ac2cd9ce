[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface ICatalogClient
{
    System.Collections.Generic.ICollection<CatalogItem> GetCatalogItems(string projectId);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CatalogItem>> GetCatalogItemsAsync(string projectId, System.Threading.CancellationToken cancellationToken);

    System.Collections.Generic.ICollection<CatalogItem> PostCatalogItems(string projectId, System.Collections.Generic.IEnumerable<CatalogItem> body, bool? replace);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<CatalogItem>> PostCatalogItemsAsync(string projectId, System.Collections.Generic.IEnumerable<CatalogItem> body, bool? replace, System.Threading.CancellationToken cancellationToken);

    ApiItem GetCatalogItem(string id);

    System.Threading.Tasks.Task<ApiItem> GetCatalogItemAsync(string id, System.Threading.CancellationToken cancellationToken);
}
