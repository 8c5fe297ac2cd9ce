/*
 * Numeric helpers: feet and metre conversion for scalars, vectors, 2D points and boxes, point
 * formatting and parsing, clamping, zero-guarded division, and byte sizes on a 1024 base. Number
 * text goes through one shared NumberFormatInfo created with useUserOverride false, so a user's
 * own overrides of that culture do not change formatting or parsing.
 */
using System;
using System.Globalization;

internal static class UnitConversion
{
	public static NumberFormatInfo InvariantFormat = new CultureInfo(StringResolver.ResolveString(194191086), useUserOverride: false).NumberFormat;

	public static readonly double BytesPerKilobyte = 1024.0;

	/// <summary>
	/// With the 1024 base, a megabyte is 1,048,576 bytes and a gigabyte 1,073,741,824 bytes.
	/// </summary>
	public static readonly double BytesPerMegabyte = Math.Pow(BytesPerKilobyte, 2.0);

	public static readonly double BytesPerGigabyte = Math.Pow(BytesPerKilobyte, 3.0);

	public static double FeetToMetres(double value)
	{
		// 0.3048 metres per foot, so 10 ft gives 3.048 m.
		return 0.3048 * value;
	}

	public static double MetresToFeet(double value)
	{
		return value / 0.3048;
	}

	public static Vector33 FeetToMetres(Vector33 point)
	{
		return point * 0.3048;
	}

	public static Vector33 MetresToFeet(Vector33 point)
	{
		// 3.280839895013123 is 1 / 0.3048, so this agrees with the scalar MetresToFeet up to
		// rounding.
		return point * 3.280839895013123;
	}

	public static string FormatPoint2D(Point2D point)
	{
		// Both coordinates use the same format string and are joined by one separator string.
		return point.X.ToString(StringResolver.ResolveString(194164870), InvariantFormat) + StringResolver.ResolveString(194124230) + point.Y.ToString(StringResolver.ResolveString(194164870), InvariantFormat);
	}

	public static string FormatPoint3D(Vector33 point)
	{
		return point.X.ToString(StringResolver.ResolveString(194164870), InvariantFormat) + StringResolver.ResolveString(194124230) + point.Y.ToString(StringResolver.ResolveString(194164870), InvariantFormat) + StringResolver.ResolveString(194124230) + point.Z.ToString(StringResolver.ResolveString(194164870), InvariantFormat);
	}

	public static Vector33 ParsePoint(string text)
	{
		// Splitting is on single spaces, so doubled spaces leave empty parts that make
		// double.Parse throw, fewer than three parts throws, and extra parts are ignored. Values
		// are read as metres and returned in feet: "1 2 3" gives about (3.281, 6.562, 9.843).
		string[] array = text.Split(' ');
		double num = MetresToFeet(double.Parse(array[0], InvariantFormat));
		double num2 = MetresToFeet(double.Parse(array[1], InvariantFormat));
		double num3 = MetresToFeet(double.Parse(array[2], InvariantFormat));
		return new Vector33(num, num2, num3);
	}

	public static string FormatPointInFeet(Vector33 point)
	{
		// The point is taken in feet and printed in metres, with a different format string from
		// FormatPoint3D.
		point = FeetToMetres(point);
		return point.X.ToString(StringResolver.ResolveString(194191074), InvariantFormat) + StringResolver.ResolveString(194124230) + point.Y.ToString(StringResolver.ResolveString(194191074), InvariantFormat) + StringResolver.ResolveString(194124230) + point.Z.ToString(StringResolver.ResolveString(194191074), InvariantFormat);
	}

	public static string FormatLength(double value)
	{
		// Feet in, metres out with the default numeric format: 10 becomes 3.048 before formatting.
		return FeetToMetres(value).ToString(InvariantFormat);
	}

	public static BoundingBox2 FeetToMetres(BoundingBox2 box)
	{
		// A new box is filled and returned; the input box is not modified here.
		BoundingBox2 box2 = new BoundingBox2();
		box2.Min = FeetToMetres(box.Min);
		box2.Max = FeetToMetres(box.Max);
		return box2;
	}

	public static Point2D FeetToMetres(Point2D point)
	{
		return point * 0.3048;
	}

	public static Vector33 ScalePoint(Vector33 point, double factor)
	{
		return new Vector33(point.X * factor, point.Y * factor, point.Z * factor);
	}

	/// <summary>
	/// Clamps value into lower..upper: value 12 with bounds 0 and 10 gives 10, value -3 gives 0.
	/// Lower is tested first, so it wins if lower exceeds upper.
	/// </summary>
	public static T Min<T>(this T value, T lower, T upper) where T : IComparable<T>
	{
		if (value.CompareTo(lower) < 0)
		{
			return lower;
		}
		if (value.CompareTo(upper) > 0)
		{
			return upper;
		}
		return value;
	}

	public static double SafeDivide(double numerator, double denominator)
	{
		// A zero denominator yields 0 instead of infinity or NaN.
		if (denominator == 0.0)
		{
			return 0.0;
		}
		return numerator / denominator;
	}

	public static double BytesToKilobytes(long bytes)
	{
		// The long is widened to double before dividing: 1536 bytes gives 1.5.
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

	public static double KilobytesToBytes(double value)
	{
		// Results stay fractional, not rounded to whole bytes: 1.5 gives 1536.
		return value * BytesPerKilobyte;
	}

	public static double MegabytesToBytes(double value)
	{
		return value * BytesPerMegabyte;
	}

	public static double GigabytesToBytes(double value)
	{
		return value * BytesPerGigabyte;
	}
}
