/// <summary>
/// Request for one folder of a project by both ids, answered with FolderState.
/// </summary>
internal sealed class ProjectFolderRequest : RequestBase<FolderState>
{
    public long ProjectID;

    public long FolderID;
}
