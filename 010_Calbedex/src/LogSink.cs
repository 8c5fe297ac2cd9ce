/// <summary>
/// Written for this project from its callers: the notification kind a message carries to the page
/// (BaseClientService.SendMessage) and to the log. Members as called; add more in a partial file.
/// </summary>
public sealed partial class LogSink
{
    public enum FileItem
    {
        danger,
        warning
    }
}
