/// <summary>
/// Request for one folder within a project, with the reply typed as a FolderResponse.
/// </summary>
internal sealed class ProjectFolderScope : RequestBase<FolderResponse>
{
    public long ProjectID;
    public long FolderID;
}
