/// <summary>
/// Entity whose only content is the list of projects the user can access.
/// </summary>
internal sealed class AccessibleProjectsState : EntityBase
{
    public System.Collections.Generic.List<AccessibleProject> AccessibleProjects;
}
