[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IAssetsClient
{
    System.Collections.Generic.ICollection<AssetItem> GetAssets(string projectId, int? offset, int? limit);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AssetItem>> GetAssetsAsync(string projectId, int? offset, int? limit, System.Threading.CancellationToken cancellationToken);

    System.Collections.Generic.ICollection<AssetItem> PostAssets(string projectId, System.Collections.Generic.IEnumerable<AssetItem> body, bool? replace);

    System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AssetItem>> PostAssetsAsync(string projectId, System.Collections.Generic.IEnumerable<AssetItem> body, bool? replace, System.Threading.CancellationToken cancellationToken);

    ApiItem GetAsset(string id);

    System.Threading.Tasks.Task<ApiItem> GetAssetAsync(string id, System.Threading.CancellationToken cancellationToken);
}
