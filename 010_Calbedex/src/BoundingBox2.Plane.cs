/// <summary>
/// The plane side of the box (Polygon, ResultSet): points lie at Z = 0, as the BoundingBox2(Point2D,
/// Point2D) constructor puts them.
/// </summary>
internal sealed partial class BoundingBox2
{
    public void Include(Point2D point) => Include(new Vector33(point.X, point.Y, 0.0));

    /// <summary>True when the boxes overlap or touch on every axis; an empty box meets none.</summary>
    public bool Intersects(BoundingBox2 other) =>
        Min.X <= other.Max.X && other.Min.X <= Max.X &&
        Min.Y <= other.Max.Y && other.Min.Y <= Max.Y &&
        Min.Z <= other.Max.Z && other.Min.Z <= Max.Z;

    /// <summary>True when the point lies within the box's X and Y range, edges included.</summary>
    public bool Contains(Point2D point) => point.X >= Min.X && point.X <= Max.X && point.Y >= Min.Y && point.Y <= Max.Y;
}
