/// <summary>
/// Request keyed by a project id, answered with a ProjectReference.
/// </summary>
internal sealed class ProjectListRequest : RequestBase<ProjectReference>
{
    public long ProjectID;
}
