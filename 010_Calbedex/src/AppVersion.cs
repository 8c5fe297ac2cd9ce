/*
 * Turns "major.minor" strings into numeric parts and orders versions by those parts. The implicit
 * conversion lets a plain string stand where an AppVersion is expected, so a malformed string
 * fails as an ArgumentException at the point of conversion.
 */
using System;

/// <summary>
/// Version of the form "major.minor". Ordering uses only the numeric major and minor parts, and versionText is kept for
/// display.
/// </summary>
internal sealed class AppVersion : IComparable
{
	private string versionText;

	private int VersionNumber;

	private int majorPart;

	private int minorPart;

	public AppVersion(string version)
	{
		try
		{
			string[] array = version.Split(new char[1] { '.' });
			if (array.Length != 2)
			{
				throw new ArgumentException();
			}
			// Joins the two parts as text before parsing, so "1.10" gives 110 and "11.0" also
			// gives 110.
			VersionNumber = int.Parse(array[0] + array[1]);
			majorPart = int.Parse(array[0]);
			minorPart = int.Parse(array[1]);
			versionText = version;
		}
		catch
		{
			throw new ArgumentException(version + " is not a valid version string.");
		}
	}

	private static int CompareParts(AppVersion x, AppVersion y)
	{
		int result = x.majorPart.CompareTo(y.majorPart);
		// Minor is compared only when the majors tie, so 1.9 < 1.10 because 9 < 10, and 2.0 >
		// 1.99.
		return result != 0 ? result : x.minorPart.CompareTo(y.minorPart);
	}

	public static bool operator <(AppVersion x, AppVersion y)
	{
		return CompareParts(x, y) < 0;
	}

	public static bool operator >(AppVersion x, AppVersion y)
	{
		return CompareParts(x, y) > 0;
	}

	public static bool operator <=(AppVersion x, AppVersion y)
	{
		return CompareParts(x, y) <= 0;
	}

	public static bool operator >=(AppVersion x, AppVersion y)
	{
		return CompareParts(x, y) >= 0;
	}

	public string GetVersionText()
	{
		return versionText;
	}

	public int CompareTo(object obj)
	{
		AppVersion version = obj as AppVersion;
		return CompareParts(this, version);
	}

	/// <summary>
	/// Goes through the constructor, so the same parsing rules and exceptions apply.
	/// </summary>
	public static implicit operator AppVersion(string version)
	{
		return new AppVersion(version);
	}

	public override string ToString()
	{
		return versionText;
	}
}
