/// <summary>
/// Key and string value pair used by the IErrorLogger entry lookups.
/// </summary>
internal sealed class ResourceEntry
{
    public string Key;
    public string Value;
}
