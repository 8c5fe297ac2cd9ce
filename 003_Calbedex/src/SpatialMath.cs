using System;

/// <summary>
/// Utility methods collection.
/// </summary>
internal static class SpatialMath
{

    public static AngleResult AngleBetween(Vector3 A, Vector3 B)
    {
        Vector3 direction = Vector3.Normalize(A);
        double angle = -Vector3.Dot(direction, B);
        return new AngleResult(direction, angle);
    }

    public static double ComputeAngle(Vector3 A, Vector3 B, double epsilon)
    {
        // Calculate the angle between two vectors
        // The angle ranges between [0;Pi] radians.
        // if  angle == 0.0, the vectors are pointing towards the same direction.
        // If angle == pi/2 (90 degrees), the vectors are perpendicular.
        // if angle == pi, the vectors are collinear but opposed towards each other.

        // First, normalize the vectors
        A.Normalize();
        B.Normalize();

        // The half-chord formula 2*asin(|A-B|/2) stays accurate near 0 and pi, where acos of the
        // dot product loses precision. For obtuse pairs, mirroring B keeps the chord short. A NaN
        // dot product also takes this branch.
        if (!(Vector3.Dot(A, B) >= 0))
        {
            double PI = Math.PI, TWO = 2;
            Vector3 C = -A - B;
            return PI - TWO * Math.Asin(C.Length() / 2);
        }
        else
        {
            double TWO = 2;
            Vector3 C = A - B;
            // For example, with A=(1,0,0) and B=(0,1,0), |A-B|=√2, so the result is
            // 2*asin(0.707)=π/2.
            return TWO * Math.Asin(C.Length() / 2);
        }
    }

    /// <summary>
    /// Transform a rotation by the rotation built from the opposite of a vector.
    /// </summary>
    public static Quat TransformByRotation(Vector3 vector, Quat rotation)
    {
        Quat q = Quat.FromRotationVector(-vector);
        // This conjugates the rotation by q. Quaternion products do not commute, so the operand
        // order must stay as written.
        return q * rotation * Quat.Inverse(q);
    }

    /// <summary>
    /// Check if two vectors are perpendicular within a threshold.
    /// </summary>
    public static bool IsPerpendicular( Vector3 A, Vector3 B, double epsilon)
    {
        Vector3 a = A; Vector3 b = B;
        // This compares against π/2, so the result depends on normalization inside ComputeAngle.
        return Math.Abs(ComputeAngle(a, b, 0.001) - 1.5707963267948966) < epsilon;
    }

    /// <summary>
    /// Check if two vectors are parallel within a threshold.
    /// </summary>
    public static bool IsParallel(Vector3 A, Vector3 B, double epsilon)
    {
        Vector3 a = A; Vector3 b = B;
        // The absolute value makes opposed directions count as parallel. A zero-length vector
        // yields NaN, and the test is then false.
        double ANGLE = Math.Abs(Vector3.Dot(a, b) / (A.Length() * B.Length()));
        // For example, a cosine of 0.9995 with epsilon 0.001 passes.
        return ANGLE > 1 - epsilon;
    }

}
