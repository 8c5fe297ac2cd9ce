using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal sealed class ApiException<TResult> : ApiException2
{
    private TResult _result;

    public ApiException(string message, int statusCode, string response,
        IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result, Exception innerException) :
        base(message, statusCode, response, headers, innerException)
    {
        SetResult(result);
    }

    public TResult GetPayload()
    {
        return _result;
    }

    private void SetResult(TResult result)
    {
        _result = result;
    }
}
