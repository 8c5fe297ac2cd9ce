using System;
using System.Globalization;
using System.Xml.Linq;

internal static class DateTimeExtensions
{
    /// <summary>
    /// Seconds since 1970: 62135596800 is the number of seconds from year 1 to 1970. For example,
    /// 1970-01-01 UTC gives 0.
    /// </summary>
    public static long ToUnixTime(this DateTimeOffset d) {
        // Returns the number of seconds since Jan 1, 1970 (euqivalent to
        // Unix time)
        return d.UtcDateTime.Ticks / 10000000L - 62135596800L;
    }

    /// <summary>
    /// Monday to Wednesday are moved forward three days so that GetWeekOfYear with FirstFourDayWeek
    /// lands in the ISO week. For example, Mon 2018-12-31 becomes Thu 2019-01-03, which is week 1.
    /// </summary>
    public static int GetIsoWeekNumber(this DateTime date)
    {
        DayOfWeek day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(date);
        if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
            date = date.AddDays(3);

        return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
    }

    public static DateTime AddIsoWeeks(this DateTime date, int weeks)
    {
        // Zero weeks steps -1 but never enters the loop, so the date is returned as it is.
        int step = weeks > 0 ? 1 : -1;
        DateTime result = date;
        int currentWeek = GetIsoWeekNumber(date);
        int counted = 0;

        // Walks one day at a time and counts each change of week number, so 52- and 53-week years
        // are handled.
        while (counted != weeks)
        {
            result = result.AddDays(step);
            int week = GetIsoWeekNumber(result);
            if (week != currentWeek)
            {
                currentWeek = week;
                counted += step;
            }
        }

        // Moves on to the same weekday as the input, but stops at the edge of the week that was
        // reached.
        while (result.DayOfWeek != date.DayOfWeek)
        {
            DateTime next = result.AddDays(step);
            if (GetIsoWeekNumber(next) != currentWeek)
                break;
            result = next;
        }

        return result;
    }

    /// <summary>
    /// Returns the date itself if it is already on dayOfWeek; otherwise it goes back at most six
    /// days.
    /// </summary>
    public static DateTime StepBackToDayOfWeek(this DateTime date, DayOfWeek dayOfWeek)
    {
        DateTime result = date;
        while (result.DayOfWeek != dayOfWeek)
            result = result.AddDays(-1);

        return result;
    }
}
