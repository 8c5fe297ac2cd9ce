/// <summary>
/// Holds a numeric id paired with a name, both as plain read-write properties without checks.
/// </summary>
internal sealed class IdentifiedName
{
    private long id;

    private string name;

    public long Id
    {
        get
        {
            return id;
        }
        set => id = value;
    }

    public string Name
    {
        get
        {
            return name;
        }
        set => name = value;
    }
}
