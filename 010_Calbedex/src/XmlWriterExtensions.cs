/*
 * Writes one element around content emitted by a callback, so start and end tags always stay
 * paired.
 */
using System;
using System.Xml;

internal static class XmlWriterExtensions
{
    public static void WriteElement(this XmlWriter writer, string elementName, Action writeContent)
    {
        writer.WriteStartElement(elementName);
        writeContent();
        writer.WriteEndElement();
    }
}
