/// <summary>
/// Request returning a FolderListing for one folder inside one project.
/// </summary>
internal sealed class FolderRequest : RequestBase<FolderListing> {
    public long ProjectID;
    public long FolderID;
}
