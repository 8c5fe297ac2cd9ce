using System;
using System.Xml;

internal static class XmlWriterExtensions
{
    /// <summary>
    /// Extension to write the start element and end element in the same block. 
    /// </summary>
    public static void WriteElement(this XmlWriter writer, string name, Action action)
    {
        // Start and end are always paired around the action, so the action should write only this
        // element's content.
        writer.WriteStartElement(name);
        // If the action throws, the end element is not written and the writer is left mid-element.
        action();
        writer.WriteEndElement();
    }
}
