/// <summary>
/// Looks up a value by string key, with the result type chosen by the caller through T.
/// </summary>
internal interface IValueLookup
{
    T Lookup<T>(string key);
}
