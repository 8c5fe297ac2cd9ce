/// <summary>
/// A request that expects a NoticeResult and carries a project id and a message text, neither of
/// which is checked.
/// </summary>
internal sealed class ProjectNotice : RequestBase<NoticeResult>
{
    private long projectId;
    private string message;

    public long ProjectID
    {
        get { return projectId; }
        set { projectId = value; }
    }

    public string Message
    {
        get { return message; }
        set { message = value; }
    }
}
