/// <summary>
/// Two-component double point that the 010 geometry code names Point2D; no file of the first
/// commit defines it. Written for this project from its callers (members they call only); partial,
/// so a job adds members in its own file.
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
