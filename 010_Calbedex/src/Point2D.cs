/// <summary>
/// Two-component double point that the 010 geometry code names Point2D; only the members its
/// callers call. Partial, so other files add members.
/// </summary>
public partial struct Point2D
{
    public double X;
    public double Y;

    public Point2D(double x, double y)
    {
        X = x;
        Y = y;
    }

    public static Point2D operator -(Point2D a, Point2D b) => new Point2D(a.X - b.X, a.Y - b.Y);
}
