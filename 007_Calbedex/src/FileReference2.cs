/// <summary>
/// Identifies a file by name, GUID string and numeric folder id.
/// </summary>
internal sealed class FileReference2
{
    public string FileName;

    public string GUID;

    public long FolderID;
}
