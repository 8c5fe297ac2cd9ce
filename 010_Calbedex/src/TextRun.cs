/// <summary>
/// A run of a TextLayout's text (written for this project: TextLayout only stores them, GetRuns/SetRuns).
/// </summary>
internal sealed class TextRun
{
}
