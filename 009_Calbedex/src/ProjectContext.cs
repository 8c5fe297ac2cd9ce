/// <summary>
/// Holds the current project model; the setter raises no change notification.
/// </summary>
internal sealed class ProjectContext : ModelBase
{
    private ProjectModel project;

    public ProjectModel Project
    {
        get
        {
            return project;
        }
        set
        {
            project = value;
        }
    }
}
