/// <summary>
/// Untyped optional value whose presence can be checked, and which can be read or cleared.
/// </summary>
internal interface IValueWrapper
{
    bool HasValue();
    object GetValue();
    void Clear();
}
