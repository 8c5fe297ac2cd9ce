/// <summary>
/// Plain string key/value pair.
/// </summary>
internal sealed class NameValuePair
{
    public string Key;
    public string Value;
}
