/// <summary>
/// Request keyed by project id that yields a ProjectStatus.
/// </summary>
internal sealed class ProjectRequest : EntityBase2<ProjectStatus>
{
    public long ProjectID;
}
