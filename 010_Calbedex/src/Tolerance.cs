using System;

/// <summary>
/// The shared zero test of the polygon code (Vector2 compares its components with it): within
/// 1e-12, the floating-point tolerance of the Clipper2 library that GeometryOps runs on.
/// </summary>
internal static class Tolerance
{
    public static bool IsZero(double value) => Math.Abs(value) <= 1e-12;
}
