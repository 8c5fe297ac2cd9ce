/*
 * Static helpers that open embedded resource streams and read typed settings from an array of text
 * lines. GetBool goes through GetInt, which goes through GetValue, so every typed read shares one
 * case-insensitive, first-match lookup. ParseFrame and ParseSize turn comma-separated numbers into
 * Frame and Offset2D values, and SplitQuoted splits text while keeping marked runs whole.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

internal sealed class ConfigHelpers
{
	/// <summary>
	/// Names starting with a cached prefix are read from this class's own assembly after that
	/// prefix is swapped for a second cached string. Any other name must contain a dot, since the
	/// text before its first dot is loaded as an assembly name; a name without one makes Substring
	/// throw. The result is whatever GetManifestResourceStream returns, which is null when no
	/// resource has that name.
	/// </summary>
	public static Stream OpenResourceStream(string name)
	{
		string resourceName = name;
		Stream stream;
		if (resourceName.StartsWith(ResourceStringCache.GetString(-1250840691))) {
			Assembly executingAssembly = typeof(ConfigHelpers).Assembly;
			string fullName = ResourceStringCache.GetString(-1250840688) + name.Substring(ResourceStringCache.GetString(-1250840691).Length);
			stream = executingAssembly.GetManifestResourceStream(fullName);
		} else {
			stream = Assembly.Load(new AssemblyName(name.Substring(0, name.IndexOf('.')))).GetManifestResourceStream(name);
		}
		return stream;
	}
	/// <summary>
	/// A missing key and a stored 0 both give false, and any other integer gives true.
	/// </summary>
	private static bool GetBool(string[] lines, string key)
	{
		int num = ConfigHelpers.GetInt(lines, key);
		return num != 0;
	}
	/// <summary>
	/// A missing key or empty value yields 0, while text that is not an integer throws from
	/// Convert.ToInt32.
	/// </summary>
	private static int GetInt(string[] lines, string key)
	{
		string text = ConfigHelpers.GetValue(lines, key);
		int result;
		if (text == string.Empty) {
			result = 0;
		} else {
			result = Convert.ToInt32(text);
		}
		return result;
	}
	/// <summary>
	/// Both sides are lowercased with the invariant culture, so Key and KEY match, but nothing is
	/// trimmed, so a space before the separator stops a match. Lines without the separator are
	/// skipped, the first matching line wins, and string.Empty comes back when none matches.
	/// </summary>
	private static string GetValue(string[] lines, string key)
	{
		string result = string.Empty;
		key = key.ToLowerInvariant();
		string[] array = lines;
		for (int i = 0; i < array.Length; i++) {
			string line = array[i];
			int num = line.IndexOf(ResourceStringCache.GetString(-1250841092));
			if (num != -1) {
				string keyPart = line.Substring(0, num).ToLowerInvariant();
				// The value starts one character past the index where the separator was found.
				string value = line.Substring(num + 1);
				if (keyPart == key) {
					// When the value both starts and ends with the cached marker, one character is
					// cut from each end.
					if (value.StartsWith(ResourceStringCache.GetString(-1250841100)) && value.EndsWith(ResourceStringCache.GetString(-1250841100))) {
						value = value.Substring(1, value.Length - 2);
					}
					result = value;
					break;
				}
			}
		}
		return result;
	}
	private static Frame ParseFrame(string text)
	{
		string[] array = text.Split(new char[]
		{
			','
		});
		// Parts are read in the order top, width, height, left: "10, 20, 30, 40" gives Top 10,
		// width 20, height 30 and Left 40. Fewer than four parts throws IndexOutOfRangeException.
		Frame frame = default(Frame);
		frame.Left = Convert.ToInt32(array[3].Trim());
		frame.Top = Convert.ToInt32(array[0].Trim());
		frame.SetWidth(Convert.ToInt32(array[1].Trim()));
		frame.SetHeight(Convert.ToInt32(array[2].Trim()));
		return frame;
	}
	private static Offset2D ParseSize(string text)
	{
		string[] array = text.Split(new char[]
		{
			','
		});
		// "5, 7" gives OffsetX 5 and OffsetY 7, with spaces around each part trimmed before
		// conversion.
		Offset2D result = default(Offset2D);
		result.OffsetX = Convert.ToInt32(array[0].Trim());
		result.OffsetY = Convert.ToInt32(array[1].Trim());
		return result;
	}
	private static string[] SplitQuoted(string text, char separator)
	{
		string[] result;
		// Without the marker this is a plain Split that drops empty pieces. With it, empty pieces
		// are kept, and a separator that lies between a pair of markers does not split.
		if (text.Contains(ResourceStringCache.GetString(-1250841100))) {
			// num holds the index of the separator that ended the previous piece. It starts at -1
			// so that the first piece begins at index 0.
			int num = -1;
			List<string> list = new List<string>();
			for (; ; ) {
				int num2 = text.IndexOf(ResourceStringCache.GetString(-1250841100), num + 1);
				int num3 = text.IndexOf(ResourceStringCache.GetString(-1250841100), num2 + 1);
				int num4 = text.IndexOf(separator, num + 1);
				if (num4 == -1) {
					num4 = text.Length;
				}
				// flag is true when the next separator falls inside the marker pair that follows
				// num, and the piece is then extended to the first separator after the closing
				// marker. For a,<marker>b,c<marker>,d the pieces are a, then <marker>b,c<marker>
				// with its markers kept, then d.
				bool flag = num2 != -1 && num4 > num2 && num4 < num3;
				if (flag) {
					num4 = text.IndexOf(separator, num3 + 1);
					if (num4 == -1) {
						num4 = text.Length;
					}
				}
				list.Add(text.Substring(num + 1, num4 - num - 1));
				if (flag) {
					// Stepping back one character makes the IndexOf below land on num4 again, the
					// separator that ended this piece.
					num = num4 - 1;
				}
				num = text.IndexOf(separator, num + 1);
				if (num == -1) {
					break;
				}
			}
			result = list.ToArray();
		} else {
			result = text.Split(new char[]
			{
				separator
			}, StringSplitOptions.RemoveEmptyEntries);
		}
		return result;
	}
	/// <summary>
	/// Copies any ICollection into a new array sized to its Count.
	/// </summary>
	private static T[] ToArray<T>(ICollection<T> collection)
	{
		T[] array = new T[collection.Count];
		collection.CopyTo(array, 0);
		return array;
	}
}
