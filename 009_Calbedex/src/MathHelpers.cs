using System;

internal static class MathHelpers
{
    /// <summary>
    /// Restricts a value to the range between the supplied minimum and maximum.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    public static double Clamp(double value, double min, double max)
    {
        return Math.Max(min, Math.Min(max, value));
    }
}
