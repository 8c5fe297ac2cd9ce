using System;

/// <summary>
/// The growing side of the box that the 010 mesh code (TriangleMesh2, ModelGroup2; they name it
/// BoundingBox3) calls: a new box is empty (Min above Max) until points are taken in.
/// </summary>
internal sealed partial class BoundingBox2
{
    public BoundingBox2()
    {
        Min = new Vector33(double.PositiveInfinity, double.PositiveInfinity, double.PositiveInfinity);
        Max = new Vector33(double.NegativeInfinity, double.NegativeInfinity, double.NegativeInfinity);
    }

    /// <summary>A plane box (LabelMarker) from its two corners, at Z = 0.</summary>
    public BoundingBox2(Point2D min, Point2D max)
    {
        Min = new Vector33(min.X, min.Y, 0.0);
        Max = new Vector33(max.X, max.Y, 0.0);
    }

    public void Include(Vector33 point)
    {
        Min = new Vector33(Math.Min(Min.X, point.X), Math.Min(Min.Y, point.Y), Math.Min(Min.Z, point.Z));
        Max = new Vector33(Math.Max(Max.X, point.X), Math.Max(Max.Y, point.Y), Math.Max(Max.Z, point.Z));
    }

    public void AddPoints(System.Collections.Generic.IEnumerable<Vector33> points)
    {
        foreach (Vector33 point in points)
            Include(point);
    }

    public Vector33 GetSize() => Max - Min;

    /// <summary>Extent along X, Y and Z.</summary>
    public double SizeX() => Max.X - Min.X;

    public double SizeY() => Max.Y - Min.Y;

    public double SizeZ() => Max.Z - Min.Z;

    public void Include(BoundingBox2 other)
    {
        Include(other.Min);
        Include(other.Max);
    }

    public Vector33 GetCenter() => (Min + Max) * 0.5;

    /// <summary>Half the diagonal.</summary>
    public double GetRadius() => (Max - Min).Length() * 0.5;

    public BoundingBox2 Clone() => new BoundingBox2 { Min = Min, Max = Max };
}
