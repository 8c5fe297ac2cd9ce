/// <summary>
/// Plain record that ties an asset's id, name and path to its owning MeasurementSet and its parent
/// ReadingRecord.
/// </summary>
internal sealed class AssetRecord
{
    public string Id;
    public string Name;
    public string Path;
    public MeasurementSet Owner;
    public ReadingRecord Parent;
}
