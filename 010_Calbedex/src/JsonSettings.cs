/*
 * Builds a new array of the two custom Newtonsoft.Json converters on every call.
 */
using Newtonsoft.Json;

internal sealed class JsonSettings
{
    public static JsonConverter[] GetConverters() =>
        new JsonConverter[]
        {
            new ValueJsonConverter(),
            new EnumParser(),
        };
}
