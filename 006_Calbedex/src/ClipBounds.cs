/// <summary>
/// Axis-aligned rectangle given by its min and max corners; IsValid is a separate flag, and this
/// class does not check the coordinates.
/// </summary>
internal sealed class ClipBounds
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;
    public bool IsValid;
}
