using System;

/// <summary>
/// Members of Matrix4 that the section-box code (010) calls, written for this project from those
/// callers in the type's row-vector convention (a point times the matrix).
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

    public static Matrix4 RotationY(double angle) => ley(angle);

    public static Matrix4 RotationZ(double angle)
    {
        var m = Identity();
        double c = Math.Cos(angle), s = Math.Sin(angle);
        m.M11 = c; m.M12 = s; m.M21 = -s; m.M22 = c;
        return m;
    }

    public Vector33 MultiplyPoint(Vector33 p) => lfd(p);

    public Vector33 TransformPoint(Vector33 p) => lfd(p);

    public Vector33 MultiplyDirection(Vector33 d) => new Vector33(
        d.X * M11 + d.Y * M21 + d.Z * M31,
        d.X * M12 + d.Y * M22 + d.Z * M32,
        d.X * M13 + d.Y * M23 + d.Z * M33);

    public static Matrix4 operator *(Matrix4 a, Matrix4 b)
    {
        double[,] x = a.ToArray(), y = b.ToArray(), r = new double[4, 4];
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++)
                for (int k = 0; k < 4; k++)
                    r[i, j] += x[i, k] * y[k, j];
        return FromArray(r);
    }

    /// <summary>Inverse by Gauss-Jordan elimination; a singular matrix gives NaN entries.</summary>
    public static Matrix4 Invert(Matrix4 m)
    {
        double[,] a = m.ToArray(), r = Identity().ToArray();
        for (int c = 0; c < 4; c++)
        {
            int p = c;
            for (int i = c + 1; i < 4; i++) if (Math.Abs(a[i, c]) > Math.Abs(a[p, c])) p = i;
            for (int j = 0; j < 4; j++) { (a[c, j], a[p, j]) = (a[p, j], a[c, j]); (r[c, j], r[p, j]) = (r[p, j], r[c, j]); }
            double d = a[c, c];
            for (int j = 0; j < 4; j++) { a[c, j] /= d; r[c, j] /= d; }
            for (int i = 0; i < 4; i++)
            {
                if (i == c) continue;
                double f = a[i, c];
                for (int j = 0; j < 4; j++) { a[i, j] -= f * a[c, j]; r[i, j] -= f * r[c, j]; }
            }
        }
        return FromArray(r);
    }

    private double[,] ToArray() => new[,] { { M11, M12, M13, M14 }, { M21, M22, M23, M24 }, { M31, M32, M33, M34 }, { M41, M42, M43, M44 } };

    private static Matrix4 FromArray(double[,] a) => new Matrix4
    {
        M11 = a[0, 0], M12 = a[0, 1], M13 = a[0, 2], M14 = a[0, 3],
        M21 = a[1, 0], M22 = a[1, 1], M23 = a[1, 2], M24 = a[1, 3],
        M31 = a[2, 0], M32 = a[2, 1], M33 = a[2, 2], M34 = a[2, 3],
        M41 = a[3, 0], M42 = a[3, 1], M43 = a[3, 2], M44 = a[3, 3]
    };
}
