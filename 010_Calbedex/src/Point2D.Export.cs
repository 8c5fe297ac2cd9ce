/// <summary>Members of Point2D the 010 mesh code calls (it compares texture coordinates as FaceAttribute).</summary>
public partial struct Point2D
{
    public static bool operator ==(Point2D a, Point2D b) => a.X == b.X && a.Y == b.Y;

    public static bool operator !=(Point2D a, Point2D b) => !(a == b);

    public override bool Equals(object obj) => obj is Point2D other && this == other;

    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() << 2);

    /// <summary>The z component of the cross product of two plane vectors.</summary>
    public static double vhx(Point2D a, Point2D b) => a.X * b.Y - a.Y * b.X;
}
