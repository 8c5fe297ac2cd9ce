/*
 * Converts values between feet and meters and between byte units, and formats or parses points as
 * text using one shared number format. The metric factor 0.3048 is applied by multiplication for
 * feet to meters and by division, or by its reciprocal 3.280839895013123, for meters to feet. The
 * parsing and formatting helpers call these conversions, so a point is converted before it is
 * formatted and after it is parsed. Byte conversions use powers of 1024 and go through SafeDivide.
 */
using System;
using System.Globalization;

internal static class Units
{
    /// <summary>
    /// Public, static and writable, so assigning it changes how every method here formats and
    /// parses numbers.
    /// </summary>
    public static NumberFormatInfo NumberFormat = new CultureInfo(StringResolver.ResolveString(1081518712), false).NumberFormat;

    public static readonly double BytesPerKilobyte = 1024d;
    /// <summary>
    /// 1024 squared is 1048576, so BytesToMegabytes(1048576) returns 1.
    /// </summary>
    public static readonly double BytesPerMegabyte = Math.Pow(1024d, 2d);
    public static readonly double BytesPerGigabyte = Math.Pow(1024d, 3d);

    /// <summary>
    ///     Converts feet to meters
    /// </summary>
    /// <param name="foot">Value in feet</param>
    /// <returns>converted value to meters</returns>
    public static double FeetToMeters(double foot)
    {
        const double oneFootEquals = 0.3048;
        var m = oneFootEquals * foot;

        return m;
    }

    /// <summary>
    ///     Converts meters to feet
    /// </summary>
    /// <param name="m">Value in meters</param>
    /// <returns>Converted value to feet</returns>
    public static double MetersToFeet(double m)
    {
        const double metersEquals = 0.3048;
        // Dividing by 0.3048 gives the same result as multiplying by 3.280839895013123; for
        // example, 3.048 meters gives 10 feet.
        var foot = m / metersEquals;

        return foot;
    }

    /// <summary>
    ///     Converts a vector in feet to meters
    /// </summary>
    /// <param name="foot">Value in feet</param>
    /// <returns>converted value to meters</returns>
    public static DoubleVector3 FeetToMeters(DoubleVector3 foot)
    {
        return foot * 0.3048;
    }

    /// <summary>
    ///     Converts a vector in meters to feet
    /// </summary>
    /// <param name="m">Value in meters</param>
    /// <returns>Converted value to feet</returns>
    public static DoubleVector3 MetersToFeet(DoubleVector3 m)
    {
        return m * 3.280839895013123;
    }

    /// <summary>
    /// Writes X and Y exactly as stored, with no unit conversion, unlike FormatPoint3DInFeet.
    /// </summary>
    public static string FormatPoint2D(GeometryPoint f)
    {
        return (f.X).ToString(StringResolver.ResolveString(1081543696), NumberFormat) + StringResolver.ResolveString(1081584976) + (f.Y).ToString(StringResolver.ResolveString(1081543696), NumberFormat);
    }

    public static string FormatPoint3D(DoubleVector3 f)
    {
        return (f.X).ToString(StringResolver.ResolveString(1081543696), NumberFormat) + StringResolver.ResolveString(1081584976) + (f.Y).ToString(StringResolver.ResolveString(1081543696), NumberFormat) + StringResolver.ResolveString(1081584976) + (f.Z).ToString(StringResolver.ResolveString(1081543696), NumberFormat);
    }

    public static DoubleVector3 ParsePoint3D(string foot)
    {
        // The input must hold at least three parts separated by single spaces; any part past the
        // third is ignored, and fewer parts throw IndexOutOfRangeException.
        var str = foot.Split(' ');
        // Each parsed component is treated as meters and converted to feet, so "0.3048 0 0" yields
        // X equal to 1.
        var x = MetersToFeet(double.Parse(str[0], NumberFormat));
        var y = MetersToFeet(double.Parse(str[1], NumberFormat));
        var z = MetersToFeet(double.Parse(str[2], NumberFormat));

        return new DoubleVector3(x, y, z);
    }

    public static string FormatPoint3DInFeet(DoubleVector3 foot)
    {
        // The input is in feet and is converted to meters before formatting, so every component
        // written out is in meters.
        foot = FeetToMeters(foot);
        return foot.X.ToString(StringResolver.ResolveString(1081518708), NumberFormat) + StringResolver.ResolveString(1081584976) + foot.Y.ToString(StringResolver.ResolveString(1081518708), NumberFormat) + StringResolver.ResolveString(1081584976) + foot.Z.ToString(StringResolver.ResolveString(1081518708), NumberFormat);
    }

    public static string FormatLength(double foot)
    {
        // Returns the length in meters, formatted with the shared number format.
        return FeetToMeters(foot).ToString(NumberFormat);
    }

    public static GeometryRecord FeetToMeters(GeometryRecord f)
    {
        // Only Start and End are copied into the new record; any other members keep their
        // defaults.
        var m = new GeometryRecord();
        m.Start = FeetToMeters(f.Start);
        m.End = FeetToMeters(f.End);
        return m;
    }

    public static GeometryPoint FeetToMeters(GeometryPoint foot)
    {
        return foot * 0.3048;
    }

    public static DoubleVector3 ScalePoint(DoubleVector3 point, double factor)
    {
        return new DoubleVector3(point.X * factor, point.Y * factor, point.Z * factor);
    }

    /// <summary>
    /// The value is tested against min first, so when min is greater than max the result is min.
    /// For example, Clamp(5, 0, 3) returns 3.
    /// </summary>
    public static T Clamp<T>(this T value, T min, T max) where T : IComparable<T>
    {
        if (value.CompareTo(min) < 0)
            return min;
        if (value.CompareTo(max) > 0)
            return max;
        return value;
    }

    public static double SafeDivide(double dividend, double divisor)
    {
        // A zero divisor returns 0 instead of infinity or NaN.
        if (divisor == 0d)
            return 0d;
        return dividend / divisor;
    }

    public static double BytesToKilobytes(long bytes)
    {
        return SafeDivide(bytes, BytesPerKilobyte);
    }

    public static double BytesToMegabytes(long bytes)
    {
        return SafeDivide(bytes, BytesPerMegabyte);
    }

    public static double BytesToGigabytes(long bytes)
    {
        return SafeDivide(bytes, BytesPerGigabyte);
    }

    /// <summary>
    /// Not routed through SafeDivide because it only multiplies; for example, 1.5 kilobytes gives
    /// 1536 bytes.
    /// </summary>
    public static double KilobytesToBytes(double kilobytes)
    {
        return kilobytes * BytesPerKilobyte;
    }

    public static double MegabytesToBytes(double megabytes)
    {
        return megabytes * BytesPerMegabyte;
    }

    public static double GigabytesToBytes(double gigabytes)
    {
        return gigabytes * BytesPerGigabyte;
    }
}
