/// <summary>
/// Turns a JSON string into an instance of the requested type.
/// </summary>
internal interface IJsonLoader
{
    T Deserialize<T>(string json);
}
