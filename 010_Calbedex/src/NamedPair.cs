/// <summary>
/// A bare name and value; neither field is checked or given a default.
/// </summary>
internal sealed class NamedPair
{
    public string Name;
    public string Value;
}
