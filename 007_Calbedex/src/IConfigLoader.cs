/// <summary>
/// Loads a configuration object of the requested type from a path.
/// </summary>
internal interface IConfigLoader
{
    T LoadConfig<T>(string path);
}
