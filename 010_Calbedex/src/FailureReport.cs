using System;
using System.CodeDom.Compiler;
using Newtonsoft.Json;

[GeneratedCode("NJsonSchema", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal sealed class FailureReport
{
    private string _clientType;
    private string _clientVersion;
    private string _failedRequestPath;
    private string _failedRequestQueryString;
    private string _reason;
    private System.DateTimeOffset _creationTimeUtc;

    /// <summary>
    /// Type of client.
    /// </summary>
    [JsonProperty("clientType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public string ClientType
    {
        get => _clientType;
        set => _clientType = value;
    }

    /// <summary>
    /// Version number of the client application.
    /// </summary>
    [JsonProperty("clientVersion", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public string ClientVersion
    {
        get => _clientVersion;
        set => _clientVersion = value;
    }

    /// <summary>
    /// Path of the endpoint failed request.
    /// </summary>
    [JsonProperty("failedRequestPath", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public string FailedRequestPath
    {
        get => _failedRequestPath;
        set => _failedRequestPath = value;
    }

    /// <summary>
    /// Query string for additional information if available.
    /// </summary>
    [JsonProperty("failedRequestQueryString", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string FailedRequestQueryString
    {
        get => _failedRequestQueryString;
        set => _failedRequestQueryString = value;
    }

    /// <summary>
    /// Reason for the failure. Optional.
    /// </summary>
    [JsonProperty("reason", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Reason
    {
        get => _reason;
        set => _reason = value;
    }

    /// <summary>
    /// Creation time in UTC.
    /// </summary>
    [JsonProperty("creationTimeUTC", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public System.DateTimeOffset CreationTimeUtc
    {
        get => _creationTimeUtc;
        set => _creationTimeUtc = value;
    }

    public string ToJson()
    {
        return Newtonsoft.Json.JsonConvert.SerializeObject(this, new JsonSerializerSettings());
    }

    public static FailureReport FromJson(string value)
    {
        return Newtonsoft.Json.JsonConvert.DeserializeObject<FailureReport>(value, new JsonSerializerSettings());
    }
}
