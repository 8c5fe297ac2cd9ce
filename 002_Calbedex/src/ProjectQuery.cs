/// <summary>
/// Project query by ID, typed to yield a ProjectContext.
/// </summary>
internal sealed class ProjectQuery : atp<ProjectContext>
{
    public long ProjectID;
}
