/// <summary>
/// Icon codes where several names share one value (16, 48, 64), so those names compare equal.
/// </summary>
public enum MessageIcon
{
    None = 0,
    Error = 16,
    Hand = 16,
    Stop = 16,
    Question = 32,
    Exclamation = 48,
    Warning = 48,
    Asterisk = 64,
    Information = 64,
}
