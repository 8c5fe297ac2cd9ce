using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IAssetApiClient
{
    ICollection<AssetItem> GetAssets(string projectId, int? pageIndex, int? pageSize);
    Task<ICollection<AssetItem>> GetAssetsAsync(string projectId, int? pageIndex, int? pageSize, CancellationToken cancellationToken);
    ICollection<AssetItem> UpdateAssets(string projectId, IEnumerable<AssetItem> assets, bool? overwrite);
    Task<ICollection<AssetItem>> UpdateAssetsAsync(string projectId, IEnumerable<AssetItem> assets, bool? overwrite, CancellationToken cancellationToken);
    ICollection<AssetItem> GetAssetsByIds(string projectId, IEnumerable<string> ids);
    Task<ICollection<AssetItem>> GetAssetsByIdsAsync(string projectId, IEnumerable<string> ids, CancellationToken cancellationToken);
    ClientContext GetAsset(string id);
    Task<ClientContext> GetAssetAsync(string id, CancellationToken cancellationToken);
}
