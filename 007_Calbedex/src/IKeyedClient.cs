using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IKeyedClient
{
    ApiResponse GetByKey(string key);
    Task<ApiResponse> GetByKeyAsync(string key, CancellationToken cancellationToken);
}
