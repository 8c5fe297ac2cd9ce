using System;

/// <summary>
/// The members the plane and sphere geometry call; the obfuscated names (ido, idu, ids) and the
/// plain ones are the same operations.
/// </summary>
public partial struct Vector33
{
    /// <summary>Length.</summary>
    public double ido() => Math.Sqrt(X * X + Y * Y + Z * Z);

    public double Length() => ido();

    /// <summary>Scales this vector to unit length.</summary>
    public void idu()
    {
        double length = ido();
        X /= length;
        Y /= length;
        Z /= length;
    }

    public void Normalize() => idu();

    public static Vector33 Normalize(Vector33 v)
    {
        v.idu();
        return v;
    }

    /// <summary>Dot product with another vector.</summary>
    public double ids(Vector33 other) => ids(this, other);

    public static double Dot(Vector33 a, Vector33 b) => ids(a, b);
}
