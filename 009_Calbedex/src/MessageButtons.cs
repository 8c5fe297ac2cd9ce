/// <summary>
/// There is no member with value 2; the gap is kept so existing numbers stay valid.
/// </summary>
public enum MessageButtons : int
{
  OK          = 0,
  OKCancel    = 1,
  YesNoCancel = 3,
  YesNo       = 4,
}
