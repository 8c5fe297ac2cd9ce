/// <summary>
/// The record a MeasuredFeature loads its details from: MinX/MinY the offset, MaxX the scale,
/// IsValid the axis-swap flag.
/// </summary>
internal sealed class SourceRecord
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public bool IsValid;

    public double GetMinX() => MinX;

    public double GetMinY() => MinY;

    public double GetMaxX() => MaxX;

    public bool GetIsValid() => IsValid;
}
