/*
 * Converts objects of a class type to and from XML strings with XmlSerializer and passes null
 * through unchanged in both directions.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

internal static class XmlSerializationHelper<T> where T : class
{
    public static string Serialize(T obj)
    {
        if (null == obj)
            return null;

        // Uses the runtime type, so a derived object is written with its own members.
        XmlSerializer ser = new XmlSerializer(obj.GetType());

        XmlWriterSettings settings = new XmlWriterSettings()
        {
            OmitXmlDeclaration = true
        };

        XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

        using (StringWriter sw = new StringWriter())
        using (XmlWriter writer = XmlWriter.Create(sw, settings))
        {
            // Mapping the empty prefix to the empty namespace keeps the serializer from adding its
            // default xsi and xsd declarations.
            ns.Add("", "");
            ser.Serialize(writer, obj, ns);
            return sw.ToString();
        }
    }

    public static T Deserialize(string xml)
    {
        if (null == xml)
            return null;

        XmlSerializer ser = new XmlSerializer(typeof(T));

        // DTDs are skipped and no external resources are resolved while reading.
        XmlReaderSettings readerSettings = new XmlReaderSettings()
        {
            DtdProcessing = DtdProcessing.Ignore,
            XmlResolver = null
        };

        T result;
        using (TextReader tr = new StringReader(xml))
        using (XmlReader reader = XmlReader.Create(tr, readerSettings))
        {
            result = (T)ser.Deserialize(reader);
        }

        return result;
    }
}
