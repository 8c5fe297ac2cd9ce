using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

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
