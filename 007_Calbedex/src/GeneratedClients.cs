using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IItemsClient
{
    ICollection<ItemDto> GetItems(string projectId, int? skip, int? take);
    Task<ICollection<ItemDto>> GetItemsAsync(string projectId, int? skip, int? take, CancellationToken cancellationToken);
    ICollection<ItemDto> UpdateItems(string projectId, IEnumerable<ItemDto> items, bool? overwrite);
    Task<ICollection<ItemDto>> UpdateItemsAsync(string projectId, IEnumerable<ItemDto> items, bool? overwrite, CancellationToken cancellationToken);
    ICollection<ItemDto> DeleteItems(string projectId, IEnumerable<string> ids);
    Task<ICollection<ItemDto>> DeleteItemsAsync(string projectId, IEnumerable<string> ids, CancellationToken cancellationToken);
    ApiResponse GetItem(string id);
    Task<ApiResponse> GetItemAsync(string id, CancellationToken cancellationToken);
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IKeyedClient
{
    ApiResponse GetByKey(string key);
    Task<ApiResponse> GetByKeyAsync(string key, CancellationToken cancellationToken);
}

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface ISpacesClient
{
    ICollection<SpaceDto> GetSpaces(string projectId, int? skip, int? take);
    Task<ICollection<SpaceDto>> GetSpacesAsync(string projectId, int? skip, int? take, CancellationToken cancellationToken);
    ICollection<SpaceDto> UpdateSpaces(string projectId, IEnumerable<SpaceDto> spaces, bool? overwrite);
    Task<ICollection<SpaceDto>> UpdateSpacesAsync(string projectId, IEnumerable<SpaceDto> spaces, bool? overwrite, CancellationToken cancellationToken);
    ApiResponse GetSpace(string id);
    Task<ApiResponse> GetSpaceAsync(string id, CancellationToken cancellationToken);
}

[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal enum BuildRole
{
    [System.Runtime.Serialization.EnumMember(Value = "Build_Admin")]
    Build_Admin = 0,

    [System.Runtime.Serialization.EnumMember(Value = "Build_Service")]
    Build_Service = 1,
}
