/// <summary>
/// Request returning ProjectContextState for one project id.
/// </summary>
internal sealed class ProjectRequest : RequestBase<ProjectContextState> {
    public long ProjectID;
}
