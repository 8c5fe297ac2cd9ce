/*
 * Groups three binary blocks and a list of stream segments, all read from one XML element and
 * drawing on a shared stream list and a shared media dictionary. The constructor reads the blocks
 * and then builds one segment per matching child of a container element. Refresh closes the blocks
 * and calls OnDispose on each segment, keeping the list. Dispose releases the cache, disposes each
 * segment's source and empties the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

internal sealed class SourceBundle : IDisposable
{
    public BinaryBlock Primary;

    public BinaryBlock Secondary;

    public BinaryBlock Tertiary;

    public aeg Cache;

    public List<StreamSegment> Layers = new List<StreamSegment>();

    public SourceBundle(XElement XElement, List<Stream>共有ストリーム, Dictionary<int, MediaResource> 共有Dictionary)
    {
        Primary = BinaryBlock.FromElement(共有ストリーム, XElement, ResourceStringCache.GetString(-1250842343), ResourceStringCache.GetString(-1250842090));
        Secondary = BinaryBlock.FromElement(共有ストリーム, XElement, ResourceStringCache.GetString(-1250842322), ResourceStringCache.GetString(-1250842305));
        Tertiary = BinaryBlock.FromElement(共有ストリーム, XElement, ResourceStringCache.GetString(-1250842843), ResourceStringCache.GetString(-1250842439));

        // The container child must exist. Element returns null otherwise, and the loop throws
        // NullReferenceException.
        foreach (XElement XElement2 in XElement.Element(ResourceStringCache.GetString(-1250842813)).Elements(ResourceStringCache.GetString(-1250842796)))
        {
            StreamSegment tileSource = new StreamSegment(共有ストリーム, XElement2, 共有Dictionary);

            Layers.Add(tileSource);
        }
    }

    public void Dispose()
    {
        // The constructor does not set Cache, so it may still be null here.
        Cache?.Dispose();

        foreach (StreamSegment tileSource in Layers)
        {
            tileSource.DisposeSource();
        }

        // Clearing the list means a second Dispose finds no segments to dispose again.
        Layers.Clear();
    }

    public void Refresh()
    {
        // The blocks are closed but stay referenced, so Primary and the others are not null after
        // Refresh.
        Primary?.Close();
        Secondary?.Close();
        Tertiary?.Close();

        foreach (StreamSegment tileSource in Layers)
        {
            tileSource.OnDispose();
        }
    }
}
