/// <summary>
/// The exported archive ArchiveLoader reads into memory, with the package's labels and counts.
/// </summary>
public sealed class Agent
{
    public string ExportLabel;
    public byte[] Data;
    public string SheetId;
    public string SourceLabel;
    public ProjectInfo3 Metadata;
    public int ErrorCount;
    public int SkippedCount;
    public int PendingCount;
    private bool compressed;

    public void SetCompressed(bool value)
    {
        compressed = value;
    }
}
