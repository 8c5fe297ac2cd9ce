/// <summary>
/// Button sets with explicit int values, where 2 has no named member.
/// </summary>
public enum MessageButtons : int
{
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4,
}
