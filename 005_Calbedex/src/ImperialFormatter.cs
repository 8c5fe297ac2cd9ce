/*
 * Turns meter values into display text, either in meters and kilometers or in feet-inches and
 * miles, chosen by a metric flag. Distances under 5000 use the smaller unit; at 5000 or more they
 * switch to kilometers or miles. Feet-inches text is rounded to the nearest eighth of an inch and
 * always goes through FormatFeetInches. Unit suffixes and format patterns all come from
 * ResourceStringCache.
 */
using System;
using System.Globalization;

internal sealed class ImperialFormatter
{
    /// <summary>
    /// Indexed by the leftover eighths (0 to 7), so a whole number of inches takes the empty first
    /// entry and shows no fraction.
    /// </summary>
    private static readonly string[] fractions = new string[]
    {
        string.Empty,
        ResourceStringCache.GetString(-1250887908),
        ResourceStringCache.GetString(-1250887915),
        ResourceStringCache.GetString(-1250887891),
        ResourceStringCache.GetString(-1250887878),
        ResourceStringCache.GetString(-1250887886),
        ResourceStringCache.GetString(-1250887861),
        ResourceStringCache.GetString(-1250887869),
        string.Empty
    };

    private static readonly double metersPerFoot = 0.3048;
    /// <summary>
    /// About 39.37 inches per meter, derived from the exact 0.3048 meters per foot.
    /// </summary>
    private static readonly double inchesPerMeter = 12d / metersPerFoot;

    public static string FormatFeetInches(double meters)
    {
        // Works in whole eighths of the absolute value: 1 m gives round(314.96) = 315 eighths, so
        // 3 feet (315 / 96), 3 inches (39 % 12) and fraction index 3.
        long eighths = (long)Math.Round(8d * inchesPerMeter * Math.Abs(meters));
        long feet = eighths / 96L;
        long inches = eighths / 8L % 12L;
        long fraction = eighths % 8L;

        // Only strictly positive input gets an empty sign; zero and negative values both take the
        // other resource string.
        string sign = meters > 0d ? string.Empty : ResourceStringCache.GetString(-1250908884);

        return string.Format(ResourceStringCache.GetString(-1250887848), sign, feet, inches, fractions[fraction]);
    }

    public static double MetersToMiles(double value)
    {
        // Divides by roughly 1609.344 meters per mile, so 16093.44 m gives about 10.
        return value / 1609.3440055847168;
    }

    public static string FormatRange(bool metric, double from, double to, string format)
    {
        string separator = ResourceStringCache.GetString(-1250846940);

        if (metric)
        {
            // If either end is under 5000, both ends use the small unit, so a range from 1200 to
            // 8000 shows as two whole meter values.
            if (from < 5000d || to < 5000d)
            {
                return Math.Round(from).ToString(format) + separator + Math.Round(to).ToString(format) + ResourceStringCache.GetString(-1250887838);
            }

            return Math.Round(from / 1000d).ToString(format) + separator + Math.Round(to / 1000d).ToString(format) + ResourceStringCache.GetString(-1250887813);
        }

        if (from < 5000d || to < 5000d)
        {
            return FormatFeetInchesShort(from) + separator + FormatFeetInchesShort(to);
        }

        return Math.Round(MetersToMiles(from)).ToString(format) + separator + Math.Round(MetersToMiles(to)).ToString(format) + ResourceStringCache.GetString(-1250887823);
    }

    public static string FormatFeetInchesShort(double meters)
    {
        return FormatFeetInches(meters);
    }

    public static string FormatSquareFeet(double squareMeters, CultureInfo culture)
    {
        // 0.3048 squared is 0.09290304, so 1 m² becomes 10.764 after rounding to three decimals;
        // the culture only shapes the number text.
        double squareFeet = Math.Round(squareMeters / (metersPerFoot * metersPerFoot), 3);
        return string.Format(ResourceStringCache.GetString(-1250887793), squareFeet.ToString(culture));
    }

    public static string FormatDistance(bool metric, double meters, string format, bool inMillimeters)
    {
        if (metric)
        {
            // The millimeter flag is read only in the metric branch, and it uses its own resource
            // pattern instead of the format argument.
            if (inMillimeters)
            {
                return Math.Round(meters * 1000d).ToString(ResourceStringCache.GetString(-1250887783)) + ResourceStringCache.GetString(-1250887786);
            }

            if (meters < 5000d)
            {
                return Math.Round(meters).ToString(format) + ResourceStringCache.GetString(-1250887838);
            }

            return Math.Round(meters / 1000d).ToString(format) + ResourceStringCache.GetString(-1250887813);
        }

        if (meters < 5000d)
        {
            return FormatFeetInches(meters);
        }

        return Math.Round(MetersToMiles(meters)).ToString(format) + ResourceStringCache.GetString(-1250887823);
    }

    public static string FormatOptional(bool metric, double? meters)
    {
        // A null value yields an empty string, and a metric value is written unrounded with a
        // fixed resource pattern, unlike FormatDistance.
        if (meters.HasValue)
        {
            if (metric)
            {
                return meters.Value.ToString(ResourceStringCache.GetString(-1250887764)) + ResourceStringCache.GetString(-1250887838);
            }

            return FormatFeetInchesShort(meters.Value);
        }

        return string.Empty;
    }

    public static double MetersToInches(double meters)
    {
        return meters * inchesPerMeter;
    }
}
