/// <summary>
/// Resolves a string key to a value of the type the caller chooses.
/// </summary>
internal interface IValueResolver
{
    T Resolve<T>(string key);
}
