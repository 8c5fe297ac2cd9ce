using System;
using System.Globalization;
using System.Xml.Linq;

/// <summary>
/// View placed in the model, written as one XML element with name, rotation, interval and ISO time.
/// </summary>
internal sealed class PlacedElement : IElementNode
{
    private readonly string name;
    private readonly Vector33 rotation;
    private readonly double iDelta;
    private readonly string isoTimeString;

    public PlacedElement(string name, Vector33 rotation, double iDelta, string isoTimeString)
    {
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException(nameof(name));
            
        // The text of an all-zero Guid is rejected as a name, as well as blank text.
        if (Guid.Empty.ToString() == name)
            throw new ArgumentException(nameof(name));

        if (!rotation.iea())
            throw new ArgumentException(string.Format(StringResolver.ResolveString(194159141), StringResolver.ResolveString(194166325), rotation));
        
        // Bounds are inclusive, so -360 and 360 are both accepted.
        if (iDelta < -360d || iDelta > 360d)
            throw new ArgumentException("Clash test interval must be in range [-360, 360]");
        
        if (string.IsNullOrWhiteSpace(isoTimeString))
            throw new ArgumentException(nameof(isoTimeString));

        this.name = name;
        this.rotation = rotation;
        this.iDelta = iDelta;
        this.isoTimeString = isoTimeString;
    }

    public override string __n75febfc1764e37f991bffa8f()
    {
        return StringResolver.ResolveString(194166601);
    }

    public override XElement ToXml()
    {
        // The base element comes first; the attributes are added on top of it.
        XElement view = base.ToXml();
        view.SetAttributeValue("Name", name);
        view.SetAttributeValue(StringResolver.ResolveString(194166325), rotation);
        view.SetAttributeValue(StringResolver.ResolveString(194118704), iDelta);
        view.SetAttributeValue(StringResolver.ResolveString(194122178), isoTimeString);
        
        return view;
    }
    
}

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
