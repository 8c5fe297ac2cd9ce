/*
 * Reads an XML node's attributes into a dictionary and derives Kind from one named attribute and
 * two enum encodings from the first attribute whose name contains a given text and whose value
 * matches a given string. An encoding with no matching attribute becomes its enum's default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BimServer.Rendering.DCCommon;

internal sealed class EncodingInfo
{
    public readonly IReadOnlyDictionary<string, string> Attributes;
    public readonly string Kind;
    public readonly DataEncoding DataEncoding;
    public readonly DeltaEncodingType DeltaEncoding;

    public EncodingInfo(XmlNode node)
    {
        Attributes = node.Attributes.Cast<XmlAttribute>().ToDictionary(attribute => attribute.Name, attribute => attribute.Value);
        // First throws when the node lacks this attribute.
        Kind = Attributes.First(entry => entry.Key == StringResolver.ResolveString(194123706)).Value;
        // For the data encoding the matched text is replaced in the key before parsing; with no
        // match the default pair's null Key skips the Replace.
        DataEncoding = ParseDataEncoding(Attributes
            .Where(entry => entry.Key.Contains(StringResolver.ResolveString(194124930)) && entry.Value == StringResolver.ResolveString(194124979))
            .FirstOrDefault().Key?.Replace(StringResolver.ResolveString(194124930), StringResolver.ResolveString(194124890))).GetValueOrDefault();
        DeltaEncoding = ParseDeltaEncoding(Attributes
            .Where(entry => entry.Key.Contains(StringResolver.ResolveString(194124966)) && entry.Value == StringResolver.ResolveString(194124979))
            .FirstOrDefault().Key).GetValueOrDefault();
    }

    private static DataEncoding? ParseDataEncoding(string value)
    {
        if (value == null)
        {
            return null;
        }
        // Parsing ignores case; a name that is not an enum member throws.
        return (DataEncoding)Enum.Parse(typeof(DataEncoding), value, true);
    }

    private static DeltaEncodingType? ParseDeltaEncoding(string value)
    {
        if (value == null)
        {
            return null;
        }
        return (DeltaEncodingType)Enum.Parse(typeof(DeltaEncodingType), value, true);
    }
}
