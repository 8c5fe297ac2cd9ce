using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IFolderApiClient
{
    ICollection<atw> ListFolders(bool? includeChildren);
    Task<ICollection<atw>> ListFoldersAsync(bool? includeChildren, CancellationToken cancellationToken);
    atw CreateFolder(atw folder);
    Task<atw> CreateFolderAsync(atw folder, CancellationToken cancellationToken);
    atw GetFolder(string folderId);
    Task<atw> GetFolderAsync(string folderId, CancellationToken cancellationToken);
    atw UpdateFolder(string folderId, atw folder);
    Task<atw> UpdateFolderAsync(string folderId, atw folder, CancellationToken cancellationToken);
    void DeleteFolder(string folderId);
    Task DeleteFolderAsync(string folderId, CancellationToken cancellationToken);
    atw GetRootFolder();
    Task<atw> GetRootFolderAsync(CancellationToken cancellationToken);
}
