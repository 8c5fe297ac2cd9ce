using System;

/// <summary>
/// The members the plane and sphere geometry call.
/// </summary>
public partial struct Vector33
{
    /// <summary>Length.</summary>
    public double Length() => Math.Sqrt(X * X + Y * Y + Z * Z);

    /// <summary>Scales this vector to unit length.</summary>
    public void Normalize()
    {
        double length = Length();
        X /= length;
        Y /= length;
        Z /= length;
    }

    public static Vector33 Normalize(Vector33 v)
    {
        v.Normalize();
        return v;
    }

}
