using System;

/// <summary>Point2D member the 009 PolygonTriangulator calls (as Point2).</summary>
public partial struct Point2D
{
    /// <summary>Scales this point in place to unit length; a zero point stays as it is.</summary>
    public void Normalize()
    {
        double length = Math.Sqrt(X * X + Y * Y);
        if (length == 0.0) return;
        X /= length;
        Y /= length;
    }
}
