/// <summary>Which of the two sources an ArchiveSource holds (written for this project from ArchiveSource).</summary>
internal sealed partial class ArchiveSource
{
    private enum CompressionLevel
    {
        FileBase,
        NwSstatic
    }
}
