using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IFilesApiClient
{
    ICollection<FileItem> GetItems(string projectId, int? pageIndex, int? pageSize);
    Task<ICollection<FileItem>> GetItemsAsync(string projectId, int? pageIndex, int? pageSize, CancellationToken cancellationToken);
    ICollection<FileItem> UpdateItems(string projectId, IEnumerable<FileItem> items, bool? overwrite);
    Task<ICollection<FileItem>> UpdateItemsAsync(string projectId, IEnumerable<FileItem> items, bool? overwrite, CancellationToken cancellationToken);
    ClientContext GetItem(string id);
    Task<ClientContext> GetItemAsync(string id, CancellationToken cancellationToken);
}
