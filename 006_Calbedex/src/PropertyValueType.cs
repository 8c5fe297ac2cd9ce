/// <summary>
/// Kinds of property value; default(PropertyValueType) is Unknown.
/// </summary>
public enum PropertyValueType : int
{
    Unknown = 0,
    Text = 1,
    Date = 2,
    List = 3,
    Folder = 4,
}
