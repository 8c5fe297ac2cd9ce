/*
 * Extension helpers for dates. They convert a DateTimeOffset to whole Unix seconds, compute ISO
 * 8601 week numbers, move a date by whole ISO weeks while keeping its weekday, and step back to a
 * given weekday. AddIsoWeeks uses GetIsoWeekOfYear to detect each week boundary.
 */
using System;
using System.Globalization;

internal static class DateTimeExtensions
{
    #region ======== DATE EXTENSIONS ================

    public static long ToUnixSeconds(this DateTimeOffset date)
    {
        const long UnixEpochTicks = 621355968000000000L;
        const long TicksPerSecond = TimeSpan.TicksPerSecond;
        // Both tick counts are divided before the subtraction, so any fraction of a second is
        // dropped.
        return date.UtcDateTime.Ticks / TicksPerSecond - UnixEpochTicks / TicksPerSecond;
    }

    public static int GetIsoWeekOfYear(this DateTime date)
    {
        var day = (int)CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(date);
        // Moving Monday to Wednesday forward three days lands on Thursday or later in the same
        // week, so the four-day-first-week rule gives the ISO week number, including for
        // late-December days that belong to week 1.
        if (day >= (int)DayOfWeek.Monday && day <= (int)DayOfWeek.Wednesday)
            date = date.AddDays(3);
        return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
    }

    public static DateTime AddIsoWeeks(this DateTime startDateTime, int weeks)
    {
        var addition = weeks > 0 ? 1 : -1;
        var date = startDateTime;
        var week = date.GetIsoWeekOfYear();
        var weeksAdded = 0;
        // Walks one day at a time and counts only changes in the week number, so a weeks value of
        // zero returns the start date unchanged.
        while (weeksAdded != weeks)
        {
            date = date.AddDays(addition);
            var nextWeek = date.GetIsoWeekOfYear();
            // Recompute the week of the year until it changes
            if (week != nextWeek)
            {
                week = nextWeek;
                weeksAdded += addition;
            }
        }
        // Ensure that the day of week is the same as when you started
        while (date.DayOfWeek != startDateTime.DayOfWeek)
        {
            var dateTime = date.AddDays(addition);
            // Keeps moving in the same direction but stops before crossing into another week.
            if (dateTime.GetIsoWeekOfYear() != week)
                break;
            date = dateTime;
        }
        return date;
    }
    public static DateTime GetPreviousWeekday(this DateTime date, DayOfWeek dayOfWeek)
    {
        DateTime result = date;
        // Returns the date itself if it already falls on that weekday; otherwise it goes back at
        // most six days.
        while (result.DayOfWeek != dayOfWeek)
        {
            result = result.AddDays(-1);
        }
        return result;
    }
    #endregion ======== DATE EXTENSIONS ================
}
