/*
 * Reads an XML node's attributes once into a name-to-value dictionary and derives a label and two
 * encoding enums from it. The label is the value of one required attribute. Each encoding comes
 * from the name of the first attribute whose name contains a marker substring and whose value
 * equals a resolved flag string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BimServer.Rendering.DCCommon;

internal sealed class XmlEncodingInfo
{
    public readonly IReadOnlyDictionary<string, string> Attributes;

    public readonly string Label;

    public readonly DataEncoding Encoding;

    public readonly DeltaEncodingType DeltaEncoding;

    public XmlEncodingInfo(XmlNode node)
    {
        this.Attributes = Enumerable.ToDictionary<XmlAttribute, string, string>(
            Enumerable.Cast<XmlAttribute>(node.Attributes),
            attribute => attribute.Name,
            attribute => attribute.Value);
        // First throws InvalidOperationException when no attribute has the required name, so every
        // node passed in must carry it.
        this.Label = Enumerable.First<KeyValuePair<string, string>>(this.Attributes, (KeyValuePair<string, string> pair) => pair.Key == StringResolver.ResolveString(1081582380)).Value;
        // The marker in the matching name is replaced and the result is parsed case-insensitively.
        // With no match the Key is null, parsing returns null, and GetValueOrDefault gives the
        // enum's zero value.
        this.Encoding = XmlEncodingInfo.ParseDataEncoding(Enumerable.FirstOrDefault<KeyValuePair<string, string>>(Enumerable.Where<KeyValuePair<string, string>>(this.Attributes, (KeyValuePair<string, string> pair) => pair.Key.Contains(StringResolver.ResolveString(1081583636)) && pair.Value == StringResolver.ResolveString(1081583653)))
            .Key?.Replace(StringResolver.ResolveString(1081583636), StringResolver.ResolveString(1081583820))).GetValueOrDefault();
        // Here the whole attribute name is parsed, with no replacement applied.
        this.DeltaEncoding = XmlEncodingInfo.ParseDeltaEncoding(Enumerable.FirstOrDefault<KeyValuePair<string, string>>(Enumerable.Where<KeyValuePair<string, string>>(this.Attributes, (KeyValuePair<string, string> pair) => pair.Key.Contains(StringResolver.ResolveString(1081583664)) && pair.Value == StringResolver.ResolveString(1081583653)))
            .Key).GetValueOrDefault();
    }

    private static DataEncoding? ParseDataEncoding(string str)
    {
        if (str != null)
        {
            // Enum.Parse throws ArgumentException when the text names no member, so an unexpected
            // attribute name makes construction fail.
            return new DataEncoding?((DataEncoding)Enum.Parse(typeof(DataEncoding), str, true));
        }
        return null;
    }

    private static DeltaEncodingType? ParseDeltaEncoding(string str)
    {
        if (str != null)
        {
            return new DeltaEncodingType?((DeltaEncodingType)Enum.Parse(typeof(DeltaEncodingType), str, true));
        }
        return null;
    }
}
