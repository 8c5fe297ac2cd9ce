using System;
using System.Globalization;

/// <summary>
/// Three-component double vector that the 010 geometry code names Vector33; only the members its
/// callers call. Partial: other files add the members they need.
/// </summary>
public partial struct Vector33
{
    public double X;
    public double Y;
    public double Z;

    public Vector33(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public static Vector33 Zero() => new Vector33(0.0, 0.0, 0.0);

    /// <summary>Cross product.</summary>
    public static Vector33 Cross(Vector33 a, Vector33 b) =>
        new Vector33(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

    /// <summary>Dot product.</summary>
    public static double Dot(Vector33 a, Vector33 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

    /// <summary>The three components in the given number format, invariant culture, comma-separated.</summary>
    public string Format(string format) =>
        X.ToString(format, CultureInfo.InvariantCulture) + "," + Y.ToString(format, CultureInfo.InvariantCulture) + "," + Z.ToString(format, CultureInfo.InvariantCulture);

    public static Vector33 operator +(Vector33 a, Vector33 b) => new Vector33(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Vector33 operator -(Vector33 a, Vector33 b) => new Vector33(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Vector33 operator -(Vector33 a) => new Vector33(-a.X, -a.Y, -a.Z);
    public static Vector33 operator *(Vector33 a, double s) => new Vector33(a.X * s, a.Y * s, a.Z * s);
    public static Vector33 operator *(double s, Vector33 a) => a * s;
    public static bool operator ==(Vector33 a, Vector33 b) => a.X == b.X && a.Y == b.Y && a.Z == b.Z;
    public static bool operator !=(Vector33 a, Vector33 b) => !(a == b);
    public override bool Equals(object obj) => obj is Vector33 other && this == other;
    public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2);
}
