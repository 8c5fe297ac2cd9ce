/// <summary>
/// The box in the plane, under the names the 2D polygon code (ContourSet, BaseShape) calls: MinXY/MaxXY
/// the lower and upper corners.
/// </summary>
internal sealed partial class BoundingBox2
{
    public Point2D MinXY => Min.XY;

    public Point2D MaxXY => Max.XY;
}
