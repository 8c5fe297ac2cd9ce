/// <summary>
/// The file an update names, its GUID and its folder, as DocumentExtensions.ToDocumentInfo reads
/// them. No caller sets them.
/// </summary>
public sealed partial class PropertyUpdate
{
    private string guid;
    private long folderId;

    public string FileName { get; }
    public string GetGuid() => guid;
    public long GetFolderId() => folderId;
}
