using System;

/// <summary>
/// Product and inverse, which the sphere geometry calls to rotate about a point.
/// </summary>
public partial struct Matrix4
{

    private double[,] ToArray() => new[,]
    {
        { M11, M12, M13, M14 }, { M21, M22, M23, M24 }, { M31, M32, M33, M34 }, { M41, M42, M43, M44 }
    };

    private static Matrix4 FromArray(double[,] a) => new Matrix4
    {
        M11 = a[0, 0], M12 = a[0, 1], M13 = a[0, 2], M14 = a[0, 3],
        M21 = a[1, 0], M22 = a[1, 1], M23 = a[1, 2], M24 = a[1, 3],
        M31 = a[2, 0], M32 = a[2, 1], M33 = a[2, 2], M34 = a[2, 3],
        M41 = a[3, 0], M42 = a[3, 1], M43 = a[3, 2], M44 = a[3, 3]
    };

    /// <summary>
    /// In row-vector form p * (A * B) equals (p * A) * B, so A applies first. CreateTranslation(-c)
    /// * R * CreateTranslation(c) rotates about c.
    /// </summary>
    public static Matrix4 operator *(Matrix4 left, Matrix4 right)
    {
        double[,] a = left.ToArray(), b = right.ToArray(), r = new double[4, 4];
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++)
                for (int k = 0; k < 4; k++)
                    r[i, j] += a[i, k] * b[k, j];
        return FromArray(r);
    }

    /// <summary>Inverse by Gauss-Jordan elimination; a singular matrix throws.</summary>
    public static Matrix4 Invert(Matrix4 m)
    {
        // inv starts as identity and gets every row operation done on a, so it ends as the inverse
        // when a reaches identity.
        double[,] a = m.ToArray(), inv = Identity().ToArray();
        for (int col = 0; col < 4; col++)
        {
            // Partial pivoting: the row with the largest absolute value in this column is used, to
            // limit rounding error.
            int pivot = col;
            for (int row = col + 1; row < 4; row++)
                if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col])) pivot = row;
            // Only an exact zero throws; a nearly singular matrix gives very large entries
            // instead.
            if (a[pivot, col] == 0.0) throw new InvalidOperationException("Matrix is singular");
            for (int k = 0; k < 4; k++)
            {
                (a[col, k], a[pivot, k]) = (a[pivot, k], a[col, k]);
                (inv[col, k], inv[pivot, k]) = (inv[pivot, k], inv[col, k]);
            }
            // The pivot is kept first because dividing the row turns a[col, col] into 1 partway
            // through the loop.
            double scale = a[col, col];
            for (int k = 0; k < 4; k++) { a[col, k] /= scale; inv[col, k] /= scale; }
            for (int row = 0; row < 4; row++)
            {
                if (row == col) continue;
                // Read before the row changes, since a[row, col] becomes zero during the loop.
                double f = a[row, col];
                for (int k = 0; k < 4; k++) { a[row, k] -= f * a[col, k]; inv[row, k] -= f * inv[col, k]; }
            }
        }
        return FromArray(inv);
    }
}
