/*
 * Small vector helpers: a plane from a direction and a point, the angle between two directions,
 * rotation about a point, and angle-based right-angle and parallel tests.
 */
using System;

internal static class SphereGeometry
{
    public static Plane CreateSegment(Vector33 direction, Vector33 point)
    {
        Vector33 normal = Vector33.Normalize(direction);
        // The offset is chosen so that Dot(normal, point) + distance is zero at the given point.
        double distance = -Vector33.Dot(normal, point);
        return new Plane(normal, distance);
    }

    public static double SphericalDistance(Vector33 first, Vector33 second, double tolerance)
    {
        first.Normalize();
        second.Normalize();
        // Both branches take asin of half the chord length between unit vectors. For angles past
        // 90 degrees the chord to -second is used and the result is subtracted from π. For
        // example, opposite vectors give a sum of length 0, so the result is π.
        if (!(Vector33.Dot(first, second) >= 0.0))
        {
            Vector33 sum = -first - second;
            return Math.PI - 2.0 * Math.Asin(sum.Length() / 2.0);
        }

        Vector33 difference = first - second;
        return 2.0 * Math.Asin(difference.Length() / 2.0);
    }

    public static Matrix4 RotateVector(Vector33 origin, Matrix4 rotation)
    {
        Matrix4 translation = Matrix4.CreateTranslation(-origin);
        // Rotation sits between a translation by -origin and its inverse, so the rotation pivots
        // about origin.
        return translation * rotation * Matrix4.Invert(translation);
    }

    public static bool IsRightAngle(Vector33 first, Vector33 second, double tolerance)
    {
        return Math.Abs(SphericalDistance(first, second, 0.001) - Math.PI / 2.0) < tolerance;
    }

    public static bool IsParallel(Vector33 first, Vector33 second, double tolerance)
    {
        // An absolute cosine near 1 counts both same and opposite directions as parallel.
        return Math.Abs(Vector33.Dot(first, second) / (first.Length() * second.Length())) > 1.0 - tolerance;
    }
}
