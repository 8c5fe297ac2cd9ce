using System;

/// <summary>Point2D members the 010 plane geometry calls (Geometry, Polygon name them Dot/DistanceTo).</summary>
public partial struct Point2D
{
    public static Point2D operator +(Point2D a, Point2D b) => new Point2D(a.X + b.X, a.Y + b.Y);

    public static double Dot(Point2D a, Point2D b) => a.X * b.X + a.Y * b.Y;

    public double Length() => Math.Sqrt(X * X + Y * Y);

    public double DistanceTo(Point2D other) => (other - this).Length();
}
