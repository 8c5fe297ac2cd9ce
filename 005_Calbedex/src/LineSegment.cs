/// <summary>
/// Models a 2D segment with its endpoints, a unit Direction and its Length, and answers geometric
/// queries against it. ParameterOf maps a point to an unclamped parameter t along Start to End (0
/// at Start, 1 at End), and PointAt maps t back to a point. TryGetOverlap uses both to decide
/// whether another segment lies on this one. IntersectsBounds uses a signed side test together with
/// extent checks against a box.
/// </summary>
internal sealed class LineSegment
{
    public Point2 Start, End;
    public Point2 Direction;
    public double Length;
    public uint Tag;

    public LineSegment(Point2 p1, Point2 p2, uint tag)
    {
        Start = p1; End = p2;
        Direction = End - Start;
        // Length is taken from the unnormalised vector, so it keeps the full span between the
        // endpoints.
        Length = Direction.Length();
        Direction /= Length;
        Tag = tag;
    }

    public Point2 ProjectPoint(Point2 p1)
    {
        Point2 v = p1 - Start;
        // Example: Start (0,0), End (4,0), p1 (1,3) gives t = 4/16 = 0.25 and a projection of
        // (1,0); t is not clamped to 0..1.
        double t = v.Dot(End - Start) / (End - Start).LengthSquared();
        Point2 p = Start + (End - Start) * t;
        return p;
    }

    public Point2 PointAt(double ratio)
    {
        Point2 p = Start + (End - Start) * ratio;
        return p;
    }

    public double ParameterOf(Point2 p)
    {
        Point2 v = p - Start;
        double t = v.Dot(End - Start) / (End - Start).LengthSquared();
        return t;
    }

    public bool TryGetOverlap(LineSegment a, out double x, out double y, double tolerance)
    {
        x = 0.0;
        y = 0.0;
        Point2 v;
        // The segments count as parallel when their unit directions match, or are opposite, to
        // within 0.01.
        var bCompareForward = (v = a.Direction - Direction).Length() <= 0.01;
        var bCompareReverse = (v = a.Direction + Direction).Length() <= 0.01;
        if (!bCompareForward && !bCompareReverse) return false;
        x = ParameterOf(a.Start);
        y = ParameterOf(a.End);

        // Rejects a only when it lies wholly before Start or wholly beyond End; for a reversed a
        // the roles of its two endpoints swap.
        if (!bCompareReverse && (y < 0 || x > 1) || bCompareReverse && (x < 0 || y > 1)) return false;

        var vt1 = PointAt(x);
        var vt2 = PointAt(y);

        // Parallel but offset segments fail here because each endpoint of a is too far from its
        // projection.
        v = a.Start - vt1;
        if (v.Length() > tolerance) return false;
        v = a.End - vt2;
        if (v.Length() > tolerance) return false;
        return true;
    }

    private double SideComparer(Point2 p)
    {
        // Implicit line equation: its sign tells which side of the infinite line p lies on, and it
        // is zero on the line.
        double f =
              (End.Y - Start.Y) * p.X
            + (Start.X - End.X) * p.Y
            + (Start.Y * End.X - Start.X * End.Y);

        return f;
    }

    public bool IntersectsBounds(BoundingBox a)
    {
        bool s1 = SideComparer(a.MinPointOfCorners) >= 0.0;
        bool s2 = SideComparer(a.MaxPointOfCorners) >= 0.0;
        bool s3 = SideComparer(new Point2(a.MinPointOfCorners.X, a.MaxPointOfCorners.Y)) >= 0.0;
        bool s4 = SideComparer(new Point2(a.MaxPointOfCorners.X, a.MinPointOfCorners.Y)) >= 0.0;
        // When all four corners fall on one side (zero counts as non-negative), the infinite line
        // misses the box.
        if (s1 == s2 && s2 == s3 && s3 == s4) return false;

        // The infinite line crosses the box, but the segment may stop short, so reject when both
        // endpoints lie beyond the same edge.
        if (Start.X > a.MaxPointOfCorners.X && End.X > a.MaxPointOfCorners.X) return false;
        if (Start.X < a.MinPointOfCorners.X && End.X < a.MinPointOfCorners.X) return false;
        if (Start.Y > a.MaxPointOfCorners.Y && End.Y > a.MaxPointOfCorners.Y) return false;
        if (Start.Y < a.MinPointOfCorners.Y && End.Y < a.MinPointOfCorners.Y) return false;
        return true;
    }
}
