using System.IO;
using System.Xml.Serialization;

/// <summary>
///     Serializes <see cref="SerializableModel" />s to and from XML, without an XML declaration and without
///     namespaces.
/// </summary>
internal static class XmlHelper<T> where T : SerializableModel
{
	/// <summary>
	///     Serializes the instance with OmitXmlDeclaration enabled. Returns null for a null instance.
	/// </summary>
	public static string SerializeToXml(T instance)
	{
		if (instance == null) return null;
		var xmlSerializer =
				new XmlSerializer(instance.GetType());
		using var stringWriter =
				new StringWriter();
		var xMLSettings = new System.Xml.XmlWriterSettings()
		{
			OmitXmlDeclaration = true,
		};
		var xMLNs     = new XmlSerializerNamespaces();
		using var xml = System.Xml.XmlWriter.Create(stringWriter, xMLSettings);
		// An empty prefix mapped to an empty namespace stops the default xsi and xsd declarations
		// from being written.
		xMLNs.Add(string.Empty, string.Empty);
		xmlSerializer.Serialize(xml, instance, xMLNs);
		// This reads the writer only after Serialize; any output still buffered in the XmlWriter
		// may not be flushed yet.
		return stringWriter.ToString();
	}

	public static T DeserializeFromXml(string serialize)
	{
		T instance = default;
		if (serialize == null)
		{
			instance = default;
			return instance;
		}
		// Deserializing uses typeof(T), so derived types need to be known to T's serializer.
		var xmlSerializer = new XmlSerializer(typeof(T));
		using var reader  = new StringReader(serialize);
		var       result  = (T)xmlSerializer.Deserialize(reader);
		return result;
	}
}
