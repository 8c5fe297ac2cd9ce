/// <summary>Which of the two sources an ArchiveSource holds.</summary>
internal sealed partial class ArchiveSource
{
    private enum CompressionLevel
    {
        FileBase,
        NwSstatic
    }
}
