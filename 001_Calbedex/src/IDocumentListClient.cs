/*
 * Client contract for DocumentEntry lists under a string id. It covers paged reads, bulk updates
 * and fetching one RecordDto, each in a blocking form and in an async form that takes a
 * cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[global::System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IDocumentListClient
{
    /// <summary>
    /// skip and take are nullable, so a caller may leave out either paging bound.
    /// </summary>
    ICollection<DocumentEntry> GetList(string id, int? skip, int? take);
    Task<ICollection<DocumentEntry>> GetListAsync(string id, int? skip, int? take, CancellationToken cancellationToken);
    /// <summary>
    /// overwrite is a nullable flag that may be omitted, and the updated collection is returned.
    /// </summary>
    ICollection<DocumentEntry> UpdateList(string id, IEnumerable<DocumentEntry> entries, bool? overwrite);
    Task<ICollection<DocumentEntry>> UpdateListAsync(string id, IEnumerable<DocumentEntry> entries, bool? overwrite, CancellationToken cancellationToken);
    RecordDto GetItem(string id);
    Task<RecordDto> GetItemAsync(string id, CancellationToken cancellationToken);
}
