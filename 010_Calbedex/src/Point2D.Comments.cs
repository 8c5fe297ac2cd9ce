/// <summary>
/// Member of Point2D that UnitConversion (010) calls.
/// </summary>
public partial struct Point2D
{
    public static Point2D operator *(Point2D a, double s) => new Point2D(a.X * s, a.Y * s);
}
