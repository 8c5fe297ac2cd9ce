/// <summary>
/// Button sets; value 2 has no member, so casting 2 gives an unnamed value.
/// </summary>
public enum MessageButtons {
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4,
}
