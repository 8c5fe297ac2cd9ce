/// <summary>
/// Stores lower and upper X, Y and Z values as six doubles behind get and set method pairs, all
/// starting at zero. No setter compares a minimum with its maximum, so a box whose minimum exceeds
/// its maximum is kept as given.
/// </summary>
public sealed class BoundingBox
{
    private double minX;
    private double minY;
    private double minZ;
    private double maxX;
    private double maxY;
    private double maxZ;

    public double GetMinX() { return minX; }

    public void SetMinX(double value) { minX = value; }

    public double GetMinY() { return minY; }

    public void SetMinY(double value) { minY = value; }

    public double GetMinZ() { return minZ; }

    public void SetMinZ(double value) { minZ = value; }

    public double GetMaxX() { return maxX; }

    public void SetMaxX(double value) { maxX = value; }

    public double GetMaxY() { return maxY; }

    public void SetMaxY(double value) { maxY = value; }

    public double GetMaxZ() { return maxZ; }

    public void SetMaxZ(double value) { maxZ = value; }
}
