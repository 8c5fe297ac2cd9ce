using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;

[GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal class ApiException2 : Exception
{
    private int statusCode;
    private string response;
    private System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers;

    public ApiException2(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException)
        : base(message + StringResolver.ResolveString(194192293) + statusCode.ToString() + StringResolver.ResolveString(194192214) + (response == null ? StringResolver.ResolveString(194192193) : response.Substring(0, response.Length >= 512 ? 512 : response.Length)), innerException)
    {
        SetStatusCode(statusCode);
        SetResponseBody(response);
        SetHeaders(headers);
    }

    public int GetStatusCode()
    {
        return statusCode;
    }

    private void SetStatusCode(int value)
    {
        statusCode = value;
    }

    public string GetResponseBody()
    {
        return response;
    }

    private void SetResponseBody(string value)
    {
        response = value;
    }

    public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> GetHeaders()
    {
        return headers;
    }

    private void SetHeaders(System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> value)
    {
        headers = value;
    }

    public override string ToString()
    {
        return string.Format(StringResolver.ResolveString(194192246), GetResponseBody(), base.ToString());
    }

}
