/// <summary>
/// The status sink of an upload session; FileItem is the level of a message the page shows.
/// </summary>
public sealed partial class LogSink
{
    public enum FileItem
    {
        warning,
        danger
    }
}
