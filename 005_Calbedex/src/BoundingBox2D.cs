/// <summary>
/// Axis-aligned 2D bounds, with IsValid telling whether the four coordinates were set.
/// </summary>
internal sealed class BoundingBox2D
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;
    public bool IsValid;
}
