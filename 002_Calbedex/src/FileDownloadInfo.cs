/// <summary>
/// Describes a downloadable file by URL, name, native ID, discipline and checksum.
/// </summary>
internal sealed class FileDownloadInfo : bql
{
    public string DownloadUrl;
    public string FileName;
    public string NativeId;
    public long DisciplineId;
    public string CheckSum;
}
