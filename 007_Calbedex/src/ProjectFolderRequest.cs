/// <summary>
/// Request for one folder within one project.
/// </summary>
internal sealed class ProjectFolderRequest : EntityBase2<FolderState>
{
    public long ProjectID;

    public long FolderID;
}
