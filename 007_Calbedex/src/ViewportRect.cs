/// <summary>
/// Axis-aligned rectangle given by its minimum and maximum X and Y.
/// </summary>
internal sealed class ViewportRect
{
    public double MinX;

    public double MinY;

    public double MaxX;

    public double MaxY;
}
