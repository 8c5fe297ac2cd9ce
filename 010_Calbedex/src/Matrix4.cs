using System;

/// <summary>
/// 4×4 double matrix that the 010 geometry code names Matrix4, in the row-vector convention as the
/// callers fill it (translation in M41..M43); only the members they call. Partial, so other files add
/// members.
/// </summary>
public partial struct Matrix4
{
    public double M11, M12, M13, M14;
    public double M21, M22, M23, M24;
    public double M31, M32, M33, M34;
    public double M41, M42, M43, M44;

    public static Matrix4 Identity() => new Matrix4 { M11 = 1.0, M22 = 1.0, M33 = 1.0, M44 = 1.0 };

    public static Matrix4 Copy(Matrix4 m) => m;

    public static Matrix4 CreateTranslation(Vector33 offset)
    {
        var m = Identity();
        m.M41 = offset.X;
        m.M42 = offset.Y;
        m.M43 = offset.Z;
        return m;
    }

    /// <summary>Rotation by angle (radians) about the Y axis.</summary>
    public static Matrix4 RotationY(double angle)
    {
        var m = Identity();
        double c = Math.Cos(angle), s = Math.Sin(angle);
        m.M11 = c;
        m.M13 = -s;
        m.M31 = s;
        m.M33 = c;
        return m;
    }

    /// <summary>Transforms a point (row vector times matrix, w = 1).</summary>
    public Vector33 TransformPoint(Vector33 p) => new Vector33(
        p.X * M11 + p.Y * M21 + p.Z * M31 + M41,
        p.X * M12 + p.Y * M22 + p.Z * M32 + M42,
        p.X * M13 + p.Y * M23 + p.Z * M33 + M43);
}
