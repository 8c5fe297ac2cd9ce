using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IDocumentsClient
{
    ICollection<DocumentDto> GetDocuments(string projectId, int? offset, int? limit);
    Task<ICollection<DocumentDto>> GetDocumentsAsync(string projectId, int? offset, int? limit, CancellationToken cancellationToken);
    ICollection<DocumentDto> PostDocuments(string projectId, IEnumerable<DocumentDto> documents, bool? overwrite);
    Task<ICollection<DocumentDto>> PostDocumentsAsync(string projectId, IEnumerable<DocumentDto> documents, bool? overwrite, CancellationToken cancellationToken);
    FileResult GetDocument(string documentId);
    Task<FileResult> GetDocumentAsync(string documentId, CancellationToken cancellationToken);
}
