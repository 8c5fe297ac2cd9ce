/// <summary>
/// Holds a file's name, its GUID as a string, and the long ID of its folder.
/// </summary>
internal sealed class FileRecord
{
    public string FileName;
    public string GUID;
    public long FolderID;
}
