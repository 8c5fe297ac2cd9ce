/*
 * Client contract that posts a DocumentPayload and gets one back, in blocking and Task-based
 * forms.
 */
using System.Threading.Tasks;

[global::System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IDocumentClient
{
    DocumentPayload Post(DocumentPayload body);
    /// <summary>
    /// The async form takes a CancellationToken for cancelling the call.
    /// </summary>
    System.Threading.Tasks.Task<DocumentPayload> PostAsync(DocumentPayload body, System.Threading.CancellationToken cancellationToken);
}
