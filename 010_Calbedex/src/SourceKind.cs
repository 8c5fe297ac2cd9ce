/// <summary>
/// Fixed set of five named kinds. The private constructor means only these instances exist, so they
/// can be compared by reference. ToString lowers the stored upper-case name, for example "rooms".
/// </summary>
public sealed class SourceKind
{
    private string mValue;
    private SourceKind(string value) { Name = value; }

    public static readonly SourceKind Primary = new SourceKind("ROOMS");
    public static readonly SourceKind Secondary = new SourceKind("RENDER");
    public static readonly SourceKind Tertiary = new SourceKind("OBJECTS");
    public static readonly SourceKind Quaternary = new SourceKind("LINKS");
    public static readonly SourceKind Quinary = new SourceKind("PATHS");


    public string Name { get => mValue; private set => mValue = value; }

    public override string ToString()
    {
        return Name.ToLower();
    }
}
