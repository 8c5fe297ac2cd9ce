/// <summary>
/// View rectangle given by minimum and maximum X and Y, plus a clipping flag.
/// </summary>
internal sealed class ViewBounds
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;
    public bool IsClipped;
}
