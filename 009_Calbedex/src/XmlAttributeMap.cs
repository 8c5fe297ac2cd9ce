/*
 * Loads an XML node's attributes into a name-to-value dictionary and reads typed values from
 * chosen entries. One colon-separated attribute yields a leading and a trailing integer, and
 * another attribute pair gives a count and a type code that combine into a total size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

internal sealed class XmlAttributeMap
{
    public readonly IReadOnlyDictionary<string, string> Attributes;

    public XmlAttributeMap(XmlNode node)
    {
        var attribs = node.Attributes.Cast<XmlAttribute>();
        // Each getter below reads through the dictionary indexer, so an absent attribute throws
        // KeyNotFoundException.
        Attributes = attribs.ToDictionary(a => a.Name, a => a.Value);
    }

    public int GetLeadingNumber()
    {
        // Parses the text before the first colon: "3:7" gives 3, and a value with no colon is
        // parsed whole.
        return int.Parse(Attributes[StringTable.uzz(319342825)].Split(':')[0]);
    }

    public string GetIndexedKey()
    {
        int number = GetLeadingNumber();
        return StringTable.uzz(319342282) + number.ToString(StringTable.uzz(319342393));
    }

    public int GetIntValue()
    {
        return int.Parse(Attributes[StringTable.uzz(319342804)]);
    }

    public string GetStringValue()
    {
        return Attributes[StringTable.uzz(319342782)];
    }

    public int GetTrailingNumber()
    {
        // Parses the text after the last colon: "3:7" gives 7, and with no colon this equals
        // GetLeadingNumber.
        return int.Parse(Attributes[StringTable.uzz(319342825)].Split(':').Last());
    }

    public int GetTotalSize()
    {
        // A count of 5 with type code "4" gives 5 × 4 = 20, and an unlisted type code throws.
        return GetIntValue() * GetTypeSize(GetStringValue());
    }

    static int GetTypeSize(string typeName)
    {
        // The digit codes map to their own values, and the other three cases compare against
        // looked-up strings.
        switch (typeName)
        {
            case string s when s == StringTable.uzz(319342368):
                return 1;
            case "2":
                return 2;
            case "4":
                return 4;
            case "6":
                return 6;
            case "8":
                return 8;
            case string s when s == StringTable.uzz(319342378):
                return 16;
            case string s when s == StringTable.uzz(319342357):
                return 24;
            default:
                throw new ArgumentException(StringTable.uzz(319342364) + typeName + StringTable.uzz(319342453));
        }
    }

}
