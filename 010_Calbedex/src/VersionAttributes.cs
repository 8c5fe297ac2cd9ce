/*
 * Copies all attributes of an XML node into a dictionary once, then parses named values from it on
 * demand. A missing attribute throws KeyNotFoundException and a non-numeric value throws
 * FormatException.
 */
using System;
using System.Xml;
using System.Linq;
using System.Collections.Generic;

internal sealed class VersionAttributes
{
    public readonly IReadOnlyDictionary<string, string> Attributes;

    public VersionAttributes(XmlNode node)
    {
        Attributes = node.Attributes.Cast<XmlAttribute>().ToDictionary(attribute => attribute.Name, attribute => attribute.Value);
    }

    public int GetMajorVersion()
    {
        // The major part is the text before the first colon, e.g. "3:7" gives 3; GetMinorVersion
        // takes the text after the last colon, giving 7. Without a colon both return the whole
        // number.
        return int.Parse(Attributes[StringResolver.ResolveString(194122500)].Split(':')[0]);
    }

    public string GetVersionString()
    {
        return StringResolver.ResolveString(194125095) + GetMajorVersion().ToString(StringResolver.ResolveString(194125012));
    }

    public int GetBuildNumber()
    {
        return int.Parse(Attributes[StringResolver.ResolveString(194122553)]);
    }

    public string GetVersionLabel()
    {
        return Attributes[StringResolver.ResolveString(194122579)];
    }

    public int GetMinorVersion()
    {
        return int.Parse(Attributes[StringResolver.ResolveString(194122500)].Split(':').Last());
    }

    public int GetScaledValue()
    {
        // Build number times the label's factor, e.g. build 10 with label "4" gives 40.
        return GetBuildNumber() * GetUnitFactor(GetVersionLabel());
    }

    private static int GetUnitFactor(string unit)
    {
        // Digit labels map to their own value; three other labels are matched by resolved strings,
        // and anything else throws ArgumentException.
        switch (unit)
        {
            case "2":
                return 2;
            case "4":
                return 4;
            case "6":
                return 6;
            case "8":
                return 8;
        }

        if (unit == StringResolver.ResolveString(194125005))
            return 1;
        if (unit == StringResolver.ResolveString(194124999))
            return 16;
        if (unit == StringResolver.ResolveString(194125048))
            return 24;

        throw new ArgumentException(StringResolver.ResolveString(194125041) + unit + StringResolver.ResolveString(194124952));
    }
}
