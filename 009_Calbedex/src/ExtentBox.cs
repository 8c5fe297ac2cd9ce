/// <summary>
/// Holds minimum X, Y and Z, maximum Z, and a flag marking the extent empty.
/// </summary>
internal sealed class ExtentBox
{
    public double MinX;
    public double MinY;
    public double MinZ;
    public double MaxZ;
    public bool IsEmpty;
}
