/// <summary>
/// Keyed setting value with default and read-only flags.
/// </summary>
internal sealed class SettingsEntry
{
    public string Key;
    public string Value;
    public bool IsDefault;
    public bool IsReadOnly;
}
