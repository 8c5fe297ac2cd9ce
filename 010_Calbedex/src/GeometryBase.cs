/*
 * Reads a geometry from JSON text in two passes: it parses the text once to read its type field,
 * then deserializes the whole text again into the subclass that matches that value, and each
 * subclass sets that type value itself.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Base of the geometries read from JSON; the concrete type is chosen by the type field.
/// </summary>
internal class GeometryBase
{
    private string geometryType;

    [JsonProperty("type")]
    public string GeometryType
    {
        get { return geometryType; }
        // The setter is protected so that subclasses such as PolygonGeometry2 fix the type in
        // their constructors.
        protected set { geometryType = value; }
    }

    /// <summary>
    /// Returns null for null, empty or whitespace text; malformed JSON fails in JObject.Parse
    /// before any type is checked.
    /// </summary>
    public static GeometryBase ParseGeometry(string json)
    {
        if (string.IsNullOrWhiteSpace(json))
        {
            return null;
        }

        string type = JObject.Parse(json)[StringResolver.ResolveString(194165150)]?.ToString();
        if (type == StringResolver.ResolveString(194205040))
        {
            return JsonConvert.DeserializeObject<PointGeometry>(json);
        }
        if (type == StringResolver.ResolveString(194207489))
        {
            return JsonConvert.DeserializeObject<Coordinates>(json);
        }
        if (type == StringResolver.ResolveString(194207506))
        {
            return JsonConvert.DeserializeObject<CoordinateGeometry>(json);
        }
        if (type == StringResolver.ResolveString(194193732))
        {
            return JsonConvert.DeserializeObject<PolygonGeometry2>(json);
        }
        if (type == StringResolver.ResolveString(194207538))
        {
            return JsonConvert.DeserializeObject<PolygonGeometry>(json);
        }
        if (type == StringResolver.ResolveString(194207448))
        {
            return JsonConvert.DeserializeObject<CollectionGeometry>(json);
        }
        // A type that matches none of the known values throws, with that value appended to the
        // message.
        throw new JsonSerializationException(StringResolver.ResolveString(194207435) + type);
    }
}
