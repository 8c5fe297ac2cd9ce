/// <summary>
/// The record a MeasuredFeature loads its details from: kii/kig the offset (MinX/MinY), kik the scale
/// (MaxX), kim the axis-swap flag (IsValid).
/// </summary>
internal sealed class SourceRecord
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public bool IsValid;

    public double kii() => MinX;

    public double kig() => MinY;

    public double kik() => MaxX;

    public bool kim() => IsValid;
}
