using System;

/// <summary>
/// Version of the form "major.minor". Ordering uses only VersionNumber, and versionText is kept for
/// display.
/// </summary>
internal sealed class AppVersion : IComparable
{
	private string versionText;

	private int VersionNumber;

	public AppVersion(string version)
	{
		try
		{
			// Exactly two dot-separated parts are required. Any failure, including a null input,
			// is rethrown as ArgumentException naming the input.
			string[] array = version.Split(new char[1] { '.' });
			if (array.Length != 2)
			{
				throw new ArgumentException();
			}
			// The two parts are joined as text before parsing, e.g. "2.5" gives 25.
			VersionNumber = int.Parse(array[0] + array[1]);
			versionText = version;
		}
		catch
		{
			throw new ArgumentException(version + " is not a valid version string.");
		}
	}

	public static bool operator <(AppVersion x, AppVersion y)
	{
		return x.VersionNumber < y.VersionNumber;
	}

	public static bool operator >(AppVersion x, AppVersion y)
	{
		return x.VersionNumber > y.VersionNumber;
	}

	public static bool operator <=(AppVersion x, AppVersion y)
	{
		return x.VersionNumber <= y.VersionNumber;
	}

	public static bool operator >=(AppVersion x, AppVersion y)
	{
		return x.VersionNumber >= y.VersionNumber;
	}

	public string GetVersionText()
	{
		return versionText;
	}

	public int CompareTo(object obj)
	{
		AppVersion version = obj as AppVersion;
		return VersionNumber.CompareTo(version.VersionNumber);
	}

	/// <summary>
	/// Lets a string be used where an AppVersion is expected. An invalid string throws
	/// ArgumentException.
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
