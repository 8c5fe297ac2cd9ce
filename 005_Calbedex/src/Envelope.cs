/*
 * Reads a JSON message and returns a concrete Envelope subclass. It parses the text once to read a
 * discriminator property, compares that value against strings from ResourceStringCache, then
 * deserializes the whole text again as the matching subclass.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// 消息对象的基类，可根据“type”属性解析为具体子类
/// </summary>
internal class Envelope {
    /// <summary>
    /// 类型标识，用作反序列化判别器
    /// </summary>
    [Newtonsoft.Json.JsonProperty("type")]
    public string TypeTag { get; protected set; }

    /// <summary>
    /// 从 JSON 字符串创建对象（根据 type 属性选择具体类型）
    /// </summary>
    public static Envelope ParseEnvelope(string json) {
        // Null, empty or whitespace-only input returns null instead of throwing. Malformed JSON
        // still throws from JObject.Parse.
        if (string.IsNullOrWhiteSpace(json)) 
            return null;
        var obj = Newtonsoft.Json.Linq.JObject.Parse(json);
        // If the property is missing, the null-conditional leaves type null.
        var type = obj[ResourceStringCache.GetString(-1250884792)]?.ToString();
        if (type == ResourceStringCache.GetString(-1250889818))
            return JsonConvert.DeserializeObject<FullEnvelope>(json);
        if (type == ResourceStringCache.GetString(-1250892329))
            return JsonConvert.DeserializeObject<BasicEnvelope>(json);
        if (type == ResourceStringCache.GetString(-1250892348))
            return JsonConvert.DeserializeObject<RequestEnvelope>(json);
        if (type == ResourceStringCache.GetString(-1250913390))
            return JsonConvert.DeserializeObject<ResponseEnvelope>(json);
        if (type == ResourceStringCache.GetString(-1250892316))
            return JsonConvert.DeserializeObject<ErrorEnvelope>(json);
        if (type == ResourceStringCache.GetString(-1250892786))
            return JsonConvert.DeserializeObject<EventEnvelope>(json);
        // The checks run top to bottom. A tag that matches none of them is appended to the cached
        // message text in this exception.
        throw new JsonSerializationException(ResourceStringCache.GetString(-1250892771) + type);
    }
}
