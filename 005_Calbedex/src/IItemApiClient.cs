#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemApiClient
{
    System.Collections.Generic.ICollection<ApiItem> GetAll(bool? includeDeleted);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApiItem>> GetAllAsync(bool? includeDeleted, System.Threading.CancellationToken cancellationToken);

    ApiItem Create(ApiItem body);

    System.Threading.Tasks.Task<ApiItem> CreateAsync(ApiItem body, System.Threading.CancellationToken cancellationToken);

    ApiItem GetById(string id);

    System.Threading.Tasks.Task<ApiItem> GetByIdAsync(string id, System.Threading.CancellationToken cancellationToken);

    ApiItem Replace(string id, ApiItem body);

    System.Threading.Tasks.Task<ApiItem> ReplaceAsync(string id, ApiItem body, System.Threading.CancellationToken cancellationToken);

    void Delete(string id);

    System.Threading.Tasks.Task DeleteAsync(string id, System.Threading.CancellationToken cancellationToken);

    ApiItem GetNew();

    System.Threading.Tasks.Task<ApiItem> GetNewAsync(System.Threading.CancellationToken cancellationToken);
}
#pragma warning restore 1591
