/// <summary>
/// Reads a named resource from an XML element as bytes or as a stream.
/// </summary>
internal interface IXmlResourceReader
{
    byte[] ReadBytes(System.Xml.Linq.XElement element, string name);

    System.IO.Stream OpenStream(System.Xml.Linq.XElement element, string name);
}
