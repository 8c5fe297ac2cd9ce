/*
 * Reads a named resource under an XML element, either as bytes or as a stream.
 */
using System.IO;
using System.Xml.Linq;

internal interface IXmlResourceReader
{
    byte[] ReadBytes(XElement element, string name);
    Stream OpenStream(XElement element, string name);
}
