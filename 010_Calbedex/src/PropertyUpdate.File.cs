/// <summary>
/// Written for this project from its caller (DocumentExtensions.ToDocumentInfo): the file an update
/// names, its GUID and its folder. No caller sets them.
/// </summary>
public sealed partial class PropertyUpdate
{
    private string guid;
    private long folderId;

    public string FileName { get; }
    public string GetGuid() => guid;
    public long GetFolderId() => folderId;
}
