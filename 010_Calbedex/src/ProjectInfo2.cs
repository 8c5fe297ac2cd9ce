/// <summary>
/// Plain data holder for a project's title, description, name, category, revision and optional
/// size. Most values use Get/Set method pairs, and only Name is a property. No setter validates its
/// input, and the size can be null.
/// </summary>
public sealed class ProjectInfo2
{
    private string _title;
    private string _description;
    private string _name;
    private string _category;
    private int _revision;
    private long? _size;

    public string GetTitle() => _title;

    public void SetTitle(string title) => _title = title;

    public string GetDescription() => _description;

    public void SetDescription(string description) => _description = description;

    public string Name
    {
        get => _name;
        set => _name = value;
    }

    public string GetCategory() => _category;

    public void SetCategory(string category) => _category = category;

    public int GetRevision() => _revision;

    public void SetRevision(int revision) => _revision = revision;

    public long? GetSize() => _size;

    public void SetSize(long? size) => _size = size;
}
