using System;

/// <summary>
/// Members of Matrix4 that the section-box code (010) calls, in the type's row-vector convention (a
/// point times the matrix).
/// </summary>
public partial struct Matrix4
{
    public static Matrix4 RotationX(double angle)
    {
        var m = Identity();
        double c = Math.Cos(angle), s = Math.Sin(angle);
        m.M22 = c; m.M23 = s; m.M32 = -s; m.M33 = c;
        return m;
    }

    public static Matrix4 RotationZ(double angle)
    {
        var m = Identity();
        double c = Math.Cos(angle), s = Math.Sin(angle);
        m.M11 = c; m.M12 = s; m.M21 = -s; m.M22 = c;
        return m;
    }

    public Vector33 MultiplyPoint(Vector33 p) => TransformPoint(p);

    public Vector33 MultiplyDirection(Vector33 d) => new Vector33(
        d.X * M11 + d.Y * M21 + d.Z * M31,
        d.X * M12 + d.Y * M22 + d.Z * M32,
        d.X * M13 + d.Y * M23 + d.Z * M33);
}
