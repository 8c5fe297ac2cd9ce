/// <summary>
/// Members of Matrix4 that ModelXmlCodec calls; row vectors, as in TransformPoint and CreateTranslation
/// (translation in M41..M43).
/// </summary>
public partial struct Matrix4
{
    public static Matrix4 CreateScale(Vector33 scale) => CreateScale(scale.X, scale.Y, scale.Z);

    public static Matrix4 CreateScale(double x, double y, double z) => new Matrix4 { M11 = x, M22 = y, M33 = z, M44 = 1.0 };

    /// <summary>
    /// Rotation from a unit quaternion, the inverse of the quaternion that
    /// ModelXmlCodec.WriteTransformMatrix takes out of a matrix.
    /// </summary>
    internal static Matrix4 CreateFromQuaternion(ModelXmlCodec.MeasurePlane q)
    {
        double x = q.X, y = q.Y, z = q.Z, w = q.W;
        return new Matrix4
        {
            M11 = 1.0 - 2.0 * (y * y + z * z), M12 = 2.0 * (x * y + z * w), M13 = 2.0 * (x * z - y * w),
            M21 = 2.0 * (x * y - z * w), M22 = 1.0 - 2.0 * (x * x + z * z), M23 = 2.0 * (y * z + x * w),
            M31 = 2.0 * (x * z + y * w), M32 = 2.0 * (y * z - x * w), M33 = 1.0 - 2.0 * (x * x + y * y),
            M44 = 1.0
        };
    }

    /// <summary>Determinant of the linear (3 x 3) part; negative when the matrix mirrors.</summary>
    public double Determinant3() =>
        M11 * (M22 * M33 - M23 * M32) - M12 * (M21 * M33 - M23 * M31) + M13 * (M21 * M32 - M22 * M31);
}
