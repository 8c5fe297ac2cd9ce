using System.CodeDom.Compiler;
using System.Threading;
using System.Threading.Tasks;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IDocumentApiClient
{
    ClientContext GetDocument(string id);
    Task<ClientContext> GetDocumentAsync(string id, CancellationToken cancellationToken);
}
