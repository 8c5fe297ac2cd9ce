/// <summary>
/// The value 2 is not defined, so casting an integer to ButtonSet can produce an unnamed value.
/// </summary>
public enum ButtonSet
{
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4,
}
