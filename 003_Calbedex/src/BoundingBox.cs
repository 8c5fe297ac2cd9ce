internal sealed class BoundingBox
{
    public double minX;
    public double minY;
    public double maxX;
    public double maxY;
}
