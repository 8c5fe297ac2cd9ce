/*
 * Reads a named resource under an XML element as bytes or as a stream.
 */
using System.IO;
using System.Xml.Linq;

internal interface IXmlResourceReader
{
    byte[] GetBytes(XElement element, string name);
    Stream GetStream(XElement element, string name);
}
