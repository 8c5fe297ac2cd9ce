/// <summary>
/// Error, Hand and Stop share 16, Exclamation and Warning share 48, and Asterisk and Information
/// share 64, so the names in each group compare equal and a stored value can't tell which of them
/// was used.
/// </summary>
public enum DialogIcon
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
