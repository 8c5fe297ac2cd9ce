/// <summary>
/// Holds the fields of one export entry: title, comment, name, author, count and an optional
/// timestamp. Each has a plain getter and setter with no checks, so null strings are kept as given.
/// Name is a property, while the others use Get and Set methods. The timestamp stays null until it
/// is set.
/// </summary>
public sealed class ExportRecord
{
    private string title;

    private string comment;

    private string name;

    private string author;

    private int count;

    private long? timestamp;

    public string GetTitle()
    {
        return this.title;
    }

    public void SetTitle(string value)
    {
        this.title = value;
    }

    public string GetComment()
    {
        return this.comment;
    }

    public void SetComment(string value)
    {
        this.comment = value;
    }

    public string Name
    {
        get
        {
            return this.name;
        }

        set
        {
            this.name = value;
        }
    }

    public string GetAuthor()
    {
        return this.author;
    }

    public void SetAuthor(string value)
    {
        this.author = value;
    }

    public int GetCount()
    {
        return this.count;
    }

    public void SetCount(int value)
    {
        this.count = value;
    }

    public System.Nullable<long> GetTimestamp()
    {
        return this.timestamp;
    }

    public void SetTimestamp(System.Nullable<long> value)
    {
        this.timestamp = value;
    }
}
