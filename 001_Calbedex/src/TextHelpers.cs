/*
 * Joins a string array by passing it on to an enumerable-based overload.
 */
using System.Collections.Generic;

internal static partial class TextHelpers {
    public static string Join(string value, string[] values) {
        // The cast makes the call resolve to the overload taking IEnumerable<string>.
        return Join(value, (IEnumerable<string>)values, true);
    }
}
