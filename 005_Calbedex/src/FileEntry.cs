/// <summary>
/// One file's id, name and path with its measurement record and view region.
/// </summary>
internal sealed class FileEntry
{
    public string Id;
    public string Name;
    public string Path;
    public MeasurementRecord Measurement;
    public ViewRegion Region;
}
