/// <summary>
/// Download details for one file, adding URL, name, ids and a checksum to FileItem.
/// </summary>
internal sealed class DownloadFileInfo : FileItem
{
    public string DownloadUrl;
    public string FileName;
    public string NativeId;
    public long DisciplineId;
    public string CheckSum;
}
