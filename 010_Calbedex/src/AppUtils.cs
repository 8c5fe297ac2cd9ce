using System.IO;
using System.Linq;

/// <summary>
/// Path and name helpers; partial, so other callers add the members they use in their own file.
/// </summary>
internal static partial class AppUtils
{
	/// <summary>
	/// Joins a base address and parts with single slashes: ("https://a/", ["b", "/c"]) gives
	/// "https://a/b/c".
	/// </summary>
	public static string BuildPath(string basePath, string[] parts)
	{
		return parts.Aggregate(basePath.TrimEnd('/'), (path, part) => path + "/" + part.Trim('/'));
	}

	/// <summary>
	/// A file name without its extension: "scan.nwc" gives "scan".
	/// </summary>
	public static string StripSuffix(string fileName)
	{
		return Path.GetFileNameWithoutExtension(fileName);
	}
}
