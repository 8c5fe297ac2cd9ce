/// <summary>
/// Plain holder for a rectangle's minimum and maximum X and Y coordinates.
/// </summary>
internal sealed class BoundingBox
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;
}
