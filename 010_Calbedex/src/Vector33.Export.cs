using System;
using System.Globalization;

/// <summary>
/// Members of Vector33 (= Vector32) that the 010 export code (ModelGroup2, ModelXmlCodec, the scene
/// exporter) calls: FloatX/FloatY/FloatZ are the components as the 4-byte floats the buffers hold,
/// ToVector32/ToVector33 the same vector under the other name.
/// </summary>
public partial struct Vector33
{
    public float FloatX { get => (float)X; set => X = value; }

    public float FloatY { get => (float)Y; set => Y = value; }

    public float FloatZ { get => (float)Z; set => Z = value; }

    public Vector33 ToVector32() => this;

    public Vector33 ToVector33() => this;

    /// <summary>Length as the float-vector code (MeshUtils) reads it.</summary>
    public float Magnitude() => (float)Length();

    public double Dot(Vector33 other) => Dot(this, other);

    /// <summary>Adds the scalar to each component.</summary>
    public static Vector33 operator +(Vector33 a, double s) => new Vector33(a.X + s, a.Y + s, a.Z + s);

    public double LengthSquared() => X * X + Y * Y + Z * Z;

    public double Distance(Vector33 other) => (other - this).Length();

    /// <summary>True when no component is NaN or infinite.</summary>
    public bool IsFinite() => IsValidCoordinate();

    public bool IsValid() => IsValidCoordinate();

    public static float FloatDot(Vector33 a, Vector33 b) => (float)Dot(a, b);

    /// <summary>Normalizes in place and returns the result (a zero vector stays zero).</summary>
    public Vector33 nxs()
    {
        this = Normalized;
        return this;
    }

    /// <summary>Reads three components written with the archive's separator (see BufferWriter.FormatVector).</summary>
    public static Vector33 ParseFloats(string text) => BufferWriter.ParseVector(text);

    public static Vector33 ParseDoubles(string text)
    {
        string[] parts = text.Split(new[] { StringResolver.ResolveString(194124230) }, StringSplitOptions.RemoveEmptyEntries);
        return new Vector33(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture));
    }

    /// <summary>The components reordered to (Y, Z, X), the Z-up to Y-up order the exporters write.</summary>
    public Vector33 Swizzled => new Vector33(Y, Z, X);

    /// <summary>Projections onto the coordinate planes: XY drops Z, XZ drops Y, YZ drops X.</summary>
    public Point2D XY => new Point2D(X, Y);

    public Point2D XZ => new Point2D(X, Z);

    public Point2D YZ => new Point2D(Y, Z);
}
