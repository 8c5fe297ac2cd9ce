/// <summary>
/// Extends DownloadBase with a URL, file name, native and discipline ids, and a checksum.
/// </summary>
internal sealed class DownloadInfo : DownloadBase
{
    public string DownloadUrl;
    public string FileName;
    public string NativeId;
    public long DisciplineId;
    public string CheckSum;
}
