/*
 * Joins an array of strings by passing it to the enumerable overload with true.
 */
using System.Collections.Generic;

internal static partial class StringHelpers
{
    public static string JoinNonEmpty(string separator, string[] values)
    {
        return JoinNonEmpty(separator, (IEnumerable<string>)values, true);
    }
}
