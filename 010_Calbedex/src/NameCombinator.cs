/*
 * Returns four names: each input alone, with null turned into empty, then both joined by a
 * resolved separator in either order.
 */
using System.Collections.Generic;

internal static class NameCombinator
{
	public static IReadOnlyCollection<string> CombinePairs(string first, string second)
	{
		List<string> result = new List<string>();
		result.Add(first ?? string.Empty);
		result.Add(second ?? string.Empty);
		result.Add(second + StringResolver.ResolveString(194146336) + first);
		result.Add(first + StringResolver.ResolveString(194146336) + second);
		return result;
	}
}
