/// <summary>
/// Holds one string key and one string value with plain get/set properties.
/// </summary>
internal sealed class SettingEntry
{
    private string value;

    private string key;

    public string Value { get { return this.value; } set { this.value = value; } }

    public string Key { get { return this.key; } set { this.key = value; } }
}
