/// <summary>
/// Key/value setting with separate enabled and visible flags.
/// </summary>
internal sealed class ConfigEntry2
{
    public string Key;
    public string Value;
    public bool IsEnabled;
    public bool IsVisible;
}
