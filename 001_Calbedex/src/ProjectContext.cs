/// <summary>
/// ModelBase holding one ProjectSummary in Project.
/// </summary>
internal sealed class ProjectContext : ModelBase
{
    public ProjectSummary Project;
}
