/// <summary>
/// Mutable pair of a string Key and a string Value.
/// </summary>
internal sealed class KeyPair
{
    public string Key;
    public string Value;
}
