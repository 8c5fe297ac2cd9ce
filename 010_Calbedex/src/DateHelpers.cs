/*
 * Helpers over nullable date arrays: the earliest non-null date, the latest date with nulls read
 * as DateTime.MinValue, and invariant-culture UTC formatting.
 */
using System;
using System.Globalization;
using System.Linq;

internal static class DateHelpers
{
    public static DateTime? MinDate(DateTime?[] dates)
    {
        if (dates == null)
        {
            return null;
        }
        // If every entry is null, Min over the empty nullable sequence returns null rather than
        // throwing.
        return dates.Where((DateTime? date) => date.HasValue).Min();
    }

    public static DateTime MaxDate(DateTime?[] dates)
    {
        return dates.Max((DateTime? date) => date.GetValueOrDefault());
    }

    public static string FormatUtc(DateTime date)
    {
        return date.ToUniversalTime().ToString(StringResolver.ResolveString(194216496), DateTimeFormatInfo.InvariantInfo);
    }
}
