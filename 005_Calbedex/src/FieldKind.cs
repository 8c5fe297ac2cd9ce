/// <summary>
/// Field value types; Unknown is 0, the value a field kind has when never set.
/// </summary>
public enum FieldKind
{
    Unknown = 0,
    Text = 1,
    Date = 2,
    List = 3,
    Folder = 4
}
