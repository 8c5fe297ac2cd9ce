/// <summary>
/// Per-element measurement: volume, index, grid position by level, row and column, and a distance
/// range.
/// </summary>
internal sealed class ElementMeasurement
{
    public string Name;
    public double Volume;
    public int Index;
    public int Level;
    public int Row;
    public int Column;
    public double MinDistance;
    public double MaxDistance;
}
