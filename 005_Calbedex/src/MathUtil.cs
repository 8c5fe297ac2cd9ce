/*
 * Clamps a value into an inclusive range, e.g. Clamp(12, 0, 10) gives 10.
 */
using System;

internal static class MathUtil {
    public static double Clamp(double value, double min, double max)
    {
        return Math.Max(min, Math.Min(max, value));
    }
}
