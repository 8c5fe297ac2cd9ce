/// <summary>
/// Cacheable wrapper that holds a single ProjectData.
/// </summary>
internal sealed class ProjectContainer : CachedData
{
    public ProjectData Project;
}
