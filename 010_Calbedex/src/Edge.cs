/// <summary>
/// A 2D edge between two points with the id of the region it bounds (ContourSet builds them from its
/// loops): Start/End the end points, Direction the unit direction; ParameterOf gives a point's
/// parameter along the edge (0 at Start, 1 at End), PointAt the point at a parameter, FootOf the foot
/// of a point on the edge's line, Overlaps whether the edge's box meets a box.
/// </summary>
internal struct Edge
{
    public Point2D Start;
    public Point2D End;
    public Point2D Direction;
    public double Length;
    public uint Id;

    public Edge(Point2D start, Point2D end, uint id)
    {
        Start = start;
        End = end;
        Length = (end - start).Length();
        Direction = (end - start) / Length;
        Id = id;
    }

    public double ParameterOf(Point2D point) => Point2D.Dot(point - Start, End - Start) / (Length * Length);

    public Point2D PointAt(double parameter) => Start + (End - Start) * parameter;

    public Point2D FootOf(Point2D point) => PointAt(ParameterOf(point));

    public bool Overlaps(BoundingBox2 box) =>
        System.Math.Max(Start.X, End.X) >= box.MinXY.X && System.Math.Min(Start.X, End.X) <= box.MaxXY.X &&
        System.Math.Max(Start.Y, End.Y) >= box.MinXY.Y && System.Math.Min(Start.Y, End.Y) <= box.MaxXY.Y;
}
