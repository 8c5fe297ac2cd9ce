/// <summary>
/// The box in the plane, under the names the 2D polygon code (ContourSet, BaseShape) calls: MinXY/MaxXY
/// the lower and upper corners, uio adds a point, uiq tests overlap with a box, uit holds a point.
/// </summary>
internal sealed partial class BoundingBox2
{
    public Point2D MinXY => Min.XY;

    public Point2D MaxXY => Max.XY;

    public void uio(Point2D point) => Include(point);

    public bool uiq(BoundingBox2 other) => Intersects(other);

    public bool uit(Point2D point) => Contains(point);
}
