/// <summary>
/// Request carrying only a project id, typed to a ProjectNode result.
/// </summary>
internal sealed class ProjectRequest2 : RequestBase<ProjectNode>
{
    public long ProjectID;
}
