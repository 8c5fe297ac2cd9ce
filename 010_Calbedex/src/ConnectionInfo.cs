/// <summary>
/// Plain mutable fields with no checks; each may be null.
/// </summary>
internal sealed class ConnectionInfo
{
    public string Name;
    public string Path;
    public string Url;
}
