/// <summary>
/// Request keyed by project and folder ids, typed to a FolderResponse result.
/// </summary>
internal sealed class FolderRequest2 : RequestBase<FolderResponse>
{
    public long ProjectID;
    public long FolderID;
}
