/// <summary>
/// A run of a TextLayout's text (TextLayout only stores them, GetRuns/SetRuns).
/// </summary>
internal sealed class TextRun
{
}
