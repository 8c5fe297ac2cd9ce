/// <summary>
/// Optional untyped value that can be checked for presence, read or cleared.
/// </summary>
internal interface IBoxedValue
{
    bool HasValue();
    object GetValue();
    void Clear();
}
