/// <summary>
/// A request for a project's FlowSettings, identified only by ProjectID.
/// </summary>
internal sealed class ProjectScope : RequestBase<FlowSettings>
{
    private long projectId;

    public long ProjectID
    {
        get { return projectId; }
        set { projectId = value; }
    }
}
