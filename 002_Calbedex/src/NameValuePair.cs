/// <summary>
/// Plain pair of a string key and a string value.
/// </summary>
internal sealed class NameValuePair
{
    public string Key;
    public string Value;
}
