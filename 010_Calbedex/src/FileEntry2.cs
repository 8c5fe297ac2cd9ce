/// <summary>
/// Record pairing a file's name and GUID string with the id of its containing folder.
/// </summary>
internal sealed class FileEntry2 {
    public string FileName;
    public string GUID;
    public long FolderID;
}
