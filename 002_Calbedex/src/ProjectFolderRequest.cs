/// <summary>
/// Request for one folder of a project, typed to yield aam.
/// </summary>
internal sealed class ProjectFolderRequest : atp<aam>
{
    public long ProjectID;
    public long FolderID;
}
