/// <summary>
/// Filter flags for whether Navisworks is open and whether it is saved.
/// </summary>
public sealed class ProjectFilter
{
    public bool IsNavisworksOpen;

    public bool IsNavisworksSaved;
}
