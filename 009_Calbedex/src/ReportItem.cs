/// <summary>
/// Report entry with title, subtitle and description texts, coordinate details and a coordinate
/// range.
/// </summary>
internal sealed class ReportItem
{
    public string Title;
    public string Subtitle;
    public string Description;
    public CoordinateRecord Details;
    public CoordinateRange Bounds;
}
