using System.Dynamic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal sealed class TenderRequest 
{
    [Newtonsoft.Json.JsonPropertyAttribute("obfuscatedTenderId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public string TenderReference { get; set; }


    public string ToJson() {
        return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings());
    }

    public static TenderRequest FromJson(string data) {
        return Newtonsoft.Json.JsonConvert.DeserializeObject<TenderRequest>(data, new Newtonsoft.Json.JsonSerializerSettings());
    }        
}
