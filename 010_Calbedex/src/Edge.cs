/// <summary>
/// A 2D edge between two points with the id of the region it bounds (ContourSet builds them from its
/// loops): qyz/qza the end points, qzb the unit direction, qzc the length, qzd the id; qzg gives a
/// point's parameter along the edge (0 at qyz, 1 at qza), qzf the point at a parameter or the foot of a
/// point on the edge's line, qzj whether the edge's box meets a box.
/// </summary>
internal struct Edge
{
    public Point2D qyz;
    public Point2D qza;
    public Point2D qzb;
    public double qzc;
    public uint qzd;

    public Edge(Point2D start, Point2D end, uint id)
    {
        qyz = start;
        qza = end;
        qzc = (end - start).Length();
        qzb = (end - start) / qzc;
        qzd = id;
    }

    public double qzg(Point2D point) => Point2D.Dot(point - qyz, qza - qyz) / (qzc * qzc);

    public Point2D qzf(double parameter) => qyz + (qza - qyz) * parameter;

    public Point2D qzf(Point2D point) => qzf(qzg(point));

    public bool qzj(BoundingBox2 box) =>
        System.Math.Max(qyz.X, qza.X) >= box.uif.X && System.Math.Min(qyz.X, qza.X) <= box.uig.X &&
        System.Math.Max(qyz.Y, qza.Y) >= box.uif.Y && System.Math.Min(qyz.Y, qza.Y) <= box.uig.Y;
}
