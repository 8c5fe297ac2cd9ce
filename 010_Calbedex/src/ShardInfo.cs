using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.CodeDom.Compiler;

[GeneratedCode("NJsonSchema", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal sealed class ShardInfo
{
    private string _mShardId;
    private string _mName;
    private string _mServiceBaseUrl;
    private string _mWebClientBaseUrl;
    private string _mVersion;
    private BuildRole _mShardType;
    private bool _mIsUnavailable;

    [JsonProperty("shardId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public string ShardId
    {
        get => _mShardId;
        set => _mShardId = value;
    }

    [JsonProperty("name", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public string Name
    {
        get => _mName;
        set => _mName = value;
    }

    [JsonProperty("serviceBaseUrl", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public string ServiceBaseUrl
    {
        get => _mServiceBaseUrl;
        set => _mServiceBaseUrl = value;
    }

    [JsonProperty("webClientBaseUrl", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public string WebClientBaseUrl
    {
        get => _mWebClientBaseUrl;
        set => _mWebClientBaseUrl = value;
    }

    [JsonProperty("version", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public string Version
    {
        get => _mVersion;
        set => _mVersion = value;
    }

    [JsonProperty("shardType", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    [JsonConverter(typeof(StringEnumConverter))]
    public BuildRole ShardType
    {
        get => _mShardType;
        set => _mShardType = value;
    }

    [JsonProperty("isUnavailable", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
    public bool IsUnavailable
    {
        get => _mIsUnavailable;
        set => _mIsUnavailable = value;
    }

    public string ToJson()
    {
        return JsonConvert.SerializeObject(this, new JsonSerializerSettings());
    }

    public static ShardInfo FromJson(string data)
    {
        return JsonConvert.DeserializeObject<ShardInfo>(data, new JsonSerializerSettings());
    }
}
