/// <summary>
/// A file with its owning folder, path and size.
/// </summary>
internal sealed class FileEntry
{
    /// <summary>
    /// Plain storage with no checks: each setter keeps the value exactly as given, so null names,
    /// owners or paths and negative sizes are stored unchanged.
    /// </summary>
    private string name;

    private ParentFolder owner;

    private string path;

    private long size;

    public string Name { get => this.name; set => this.name = value; }

    public ParentFolder GetOwner()
    {
        return this.owner;
    }

    public void SetOwner(ParentFolder value)
    {
        this.owner = value;
    }

    public string GetPath()
    {
        return this.path;
    }

    public void SetPath(string value)
    {
        this.path = value;
    }

    public long GetSize()
    {
        return this.size;
    }

    public void SetSize(long value)
    {
        this.size = value;
    }
}
