[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IFileClient
{
    ApiItem GetFile(string id);

    System.Threading.Tasks.Task<ApiItem> GetFileAsync(string id, System.Threading.CancellationToken cancellationToken);
}
