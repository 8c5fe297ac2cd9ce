/// <summary>
/// Button sets for dialogs; value 2 is skipped, so the numbering is not contiguous.
/// </summary>
public enum DialogButtons
{
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4
}
