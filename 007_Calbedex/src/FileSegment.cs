/// <summary>
/// Plain mutable record of a named span that holds an offset, a length and a name; each property
/// only reads or writes its field, with no range or null checks.
/// </summary>
public sealed class FileSegment
{
    private long offset;

    private long length;

    private string name;

    public long Offset
    {
        get
        {
            return this.offset;
        }
        set
        {
            this.offset = value;
        }
    }

    public long Length
    {
        get
        {
            return this.length;
        }
        set
        {
            this.length = value;
        }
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
}
