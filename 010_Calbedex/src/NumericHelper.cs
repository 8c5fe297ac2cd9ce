/*
 * Clamps value into [min, max]; for example, Clamp(5, 0, 3) gives 3.
 */
using System;

internal static class NumericHelper
{
    public static double Clamp(double value, double min, double max)
    {
        return Math.Max(min, Math.Min(max, value));
    }
}
