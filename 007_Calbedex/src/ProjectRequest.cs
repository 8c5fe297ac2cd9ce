/// <summary>
/// Request for a project's status by its numeric project id.
/// </summary>
internal sealed class ProjectRequest : RequestBase<ProjectStatus>
{
    public long ProjectID;
}
