/*
 * Reads an XML element's attachment by MIME type as bytes or stream.
 */
using System.IO;
using System.Xml.Linq;

internal interface IXmlAttachmentReader
{
    byte[] ExtractBinary(XElement log, string mimeType);
    Stream OpenStream(XElement log, string mimeType);
}
