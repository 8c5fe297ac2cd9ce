/*
 * Turns lengths in metres into display strings. Imperial lengths are written as feet and inches to
 * the nearest eighth of an inch. Distances and lengths switch to larger units at 5000, in either
 * metres or miles. FormatImperial and FormatLength below the threshold, and FormatNullable in
 * imperial mode, all go through FormatFeetInches.
 */
using System;
using System.Globalization;

internal sealed class ImperialFormatter
{
    /// <summary>
    /// Indexed by the eighths remainder, which runs from 0 to 7; entry 0 is empty, so whole inches
    /// get no fraction.
    /// </summary>
    private static readonly string[] EighthFractions = new string[]
    {
        string.Empty,
        StringResolver.ResolveString(194203082),
        StringResolver.ResolveString(194203075),
        StringResolver.ResolveString(194203131),
        StringResolver.ResolveString(194203116),
        StringResolver.ResolveString(194203108),
        StringResolver.ResolveString(194203037),
        StringResolver.ResolveString(194203029),
        string.Empty
    };

    private static readonly double MetresPerFoot = 0.3048;
    /// <summary>
    /// 12 / 0.3048 is about 39.37 inches per metre.
    /// </summary>
    private static readonly double InchesPerMetre = 12d / MetresPerFoot;

    public static string FormatFeetInches(double metres)
    {
        // Works on the magnitude in whole eighths. For 1 m: 8 × 39.37 = 314.96, rounded to 315,
        // giving 315/96 = 3 ft, 315/8 = 39 and 39 % 12 = 3 in, and 315 % 8 = 3 eighths. Rounding
        // up carries on its own: 95.97 eighths rounds to 96, which is 1 ft 0 in.
        long totalEighths = (long)Math.Round(8d * InchesPerMetre * Math.Abs(metres));
        long feet = totalEighths / 96L;
        long inches = totalEighths / 8L % 12L;
        long eighths = totalEighths % 8L;
        string fraction = EighthFractions[eighths];
        // The sign string is used for zero as well as for negative values.
        string sign = metres > 0d ? string.Empty : StringResolver.ResolveString(194191354);
        return string.Format(StringResolver.ResolveString(194203022), sign, feet, inches, fraction);
    }

    public static double KilometresToMiles(double value)
    {
        // Divides by about 1.609344 km per mile.
        return value / 1.6093440055847168;
    }

    public static string FormatDistance(bool metric, double first, double second, string format)
    {
        if (metric)
        {
            // If either value is below 5000, both stay in metres so the two halves share a unit.
            if (first < 5000d || second < 5000d)
            {
                return Math.Round(first).ToString(format) + StringResolver.ResolveString(194129394)
                    + Math.Round(second).ToString(format) + StringResolver.ResolveString(194203060);
            }
            return Math.Round(first / 1000d).ToString(format) + StringResolver.ResolveString(194129394)
                + Math.Round(second / 1000d).ToString(format) + StringResolver.ResolveString(194203053);
        }
        if (first < 5000d || second < 5000d)
        {
            return FormatImperial(first) + StringResolver.ResolveString(194129394) + FormatImperial(second);
        }
        // The values are divided by 1000 before the km-to-mile factor is applied.
        return Math.Round(KilometresToMiles(first / 1000d)).ToString(format) + StringResolver.ResolveString(194129394)
            + Math.Round(KilometresToMiles(second / 1000d)).ToString(format) + StringResolver.ResolveString(194203047);
    }

    public static string FormatImperial(double metres)
    {
        return FormatFeetInches(metres);
    }

    public static string FormatAreaInSquareFeet(double area, CultureInfo culture)
    {
        // One square foot is 0.09290304 m², so 1 m² becomes 10.764.
        double squareFeet = Math.Round(area / (MetresPerFoot * MetresPerFoot), 3);
        return string.Format(StringResolver.ResolveString(194202969), squareFeet.ToString(culture));
    }

    public static string FormatLength(bool metric, double value, string format, bool inMillimetres)
    {
        if (metric)
        {
            if (inMillimetres)
            {
                // Millimetre output ignores the 5000 threshold and uses its own fixed format.
                return Math.Round(value * 1000d).ToString(StringResolver.ResolveString(194202959)) + StringResolver.ResolveString(194202944);
            }
            if (value < 5000d)
            {
                return Math.Round(value).ToString(format) + StringResolver.ResolveString(194203060);
            }
            return Math.Round(value / 1000d).ToString(format) + StringResolver.ResolveString(194203053);
        }
        if (value < 5000d)
        {
            // Below 5000 m the feet-and-inches text is returned with no unit string appended.
            return FormatFeetInches(value);
        }
        return Math.Round(KilometresToMiles(value / 1000d)).ToString(format) + StringResolver.ResolveString(194203047);
    }

    public static string FormatNullable(bool metric, double? value)
    {
        if (value.HasValue)
        {
            if (metric)
            {
                // Has no 5000 switch; a missing value gives an empty string in both modes.
                return value.Value.ToString(StringResolver.ResolveString(194203002)) + StringResolver.ResolveString(194203060);
            }
            return FormatImperial(value.Value);
        }
        return string.Empty;
    }

    public static double ToInches(double metres)
    {
        return metres * InchesPerMetre;
    }
}
