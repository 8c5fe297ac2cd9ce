using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IDocumentApiClient
{
    ICollection<bla> ListDocuments(string projectId, int? skip, int? take);
    Task<ICollection<bla>> ListDocumentsAsync(string projectId, int? skip, int? take, CancellationToken cancellationToken);
    ICollection<bla> UpdateDocuments(string projectId, IEnumerable<bla> documents, bool? replace);
    Task<ICollection<bla>> UpdateDocumentsAsync(string projectId, IEnumerable<bla> documents, bool? replace, CancellationToken cancellationToken);
    atw GetDocument(string documentId);
    Task<atw> GetDocumentAsync(string documentId, CancellationToken cancellationToken);
}
