/// <summary>
/// Resolves an object of the requested type from a string name.
/// </summary>
internal interface IResolver
{
    T Resolve<T>(string name);
}
