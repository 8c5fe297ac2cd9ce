/*
 * Holds an XML message together with a BinaryBlock built from the binary input streams and two
 * resource string keys. Disposal closes that block.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

internal sealed class StreamBatchJob : BoundedElement
{
	public BinaryBlock worker;

	public StreamBatchJob(List<Stream> binaryInputs, XElement docMessage)
		: base(docMessage, true)
	{
		worker = BinaryBlock.FromElement(binaryInputs, docMessage, ResourceStringCache.GetString(-1250841632), ResourceStringCache.GetString(-1250842103));
	}

	public override void OnDispose()
	{
		// The null check lets disposal run even when worker was cleared.
		worker?.Close();
	}
}
