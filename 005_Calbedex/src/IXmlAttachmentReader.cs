/*
 * Reads a named attachment from an XML element as bytes or as a stream.
 */
using System.IO;
using System.Xml.Linq;

internal interface IXmlAttachmentReader
{
    byte[] ReadBytes(XElement element, string name);

    Stream OpenStream(XElement element, string name);
}
