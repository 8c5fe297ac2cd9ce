/*
 * Builds a bounded element from XML attributes: a parsed point and an invariant-culture double go
 * to the base constructor, an integer index picks the media resource, and a binary block is read
 * from the given streams. Disposal either releases the source first or leaves it to OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Globalization;
using System.IO;

internal sealed class StreamSegment : BoundedElement
{
	public MediaResource Source;
	public BinaryBlock Reader;
	public int SourceIndex;
	public StreamSegment(List<Stream> streams, XElement element, Dictionary<int, MediaResource> resources)
		: base(Point2.rrf(element.Attribute(ResourceStringCache.GetString(-1250841941)).Value), double.Parse(element.Attribute(ResourceStringCache.GetString(-1250841924)).Value, CultureInfo.InvariantCulture))
	{
		SourceIndex = int.Parse(element.Attribute(ResourceStringCache.GetString(-1250841920)).Value);
		// An index missing from the dictionary throws KeyNotFoundException.
		Source = resources[SourceIndex];
		Reader = BinaryBlock.FromElement(streams, element, ResourceStringCache.GetString(-1250841902), ResourceStringCache.GetString(-1250842103));
	}
	public void DisposeSource()
	{
		Source?.Dispose();
		Source = null;
		Dispose();
	}
	public override void OnDispose()
	{
		Source?.jmk();
		Reader?.Close();
	}
}
