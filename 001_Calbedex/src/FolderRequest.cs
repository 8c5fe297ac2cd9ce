/// <summary>
/// Request naming a folder by ProjectID and FolderID, typed by RequestBase to a FolderInfo result.
/// </summary>
internal sealed class FolderRequest : RequestBase<FolderInfo>
{
    public long ProjectID;
    public long FolderID;
}
