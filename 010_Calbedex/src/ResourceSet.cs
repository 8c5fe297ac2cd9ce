/*
 * Builds a set of layer settings, rows and viewer blocks from an XML element and disposes of them.
 * Layers are read first so that rows can be built against them. A previous set, if given, hands
 * its layers and streams over and has its blocks and rows freed. ApplyTo and SetContext push a
 * transform or context to every block, and two static helpers decode byte buffers in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

internal sealed class ResourceSet : IDisposable
{
    public BoundingBox2 RootContext;

    public BoundingBox2 CurrentContext;

    public bool IsEnabled;

    public List<ViewerBundle> Blocks = new List<ViewerBundle>();

    public List<LayerRow> Rows = new List<LayerRow>();

    public Dictionary<int, LayerSettings> Entries = new Dictionary<int, LayerSettings>();

    public Dictionary<string, Stream> Streams = new Dictionary<string, Stream>();

    /// <summary>
    /// Once this is false, ReleaseResources does nothing, which happens after the first release or
    /// when a later set takes over.
    /// </summary>
    private bool ownsResources = true;

    public ResourceSet(XElement element, List<Stream> streams, Dictionary<string, Stream> sharedStreams, BoundingBox2 rootContext, ResourceSet previous = null, bool skipBlocks = false)
    {
        RootContext = rootContext;
        CurrentContext = RootContext.Clone();
        foreach (XElement layerElement in element.Element(StringResolver.ResolveString(194123360)).Elements(StringResolver.ResolveString(194123285)))
        {
            // Add throws on duplicate layer numbers, and a missing or non-numeric attribute also
            // throws.
            Entries.Add(int.Parse(layerElement.Attribute(StringResolver.ResolveString(194123649)).Value), new LayerSettings(streams, layerElement));
        }
        if (previous != null)
        {
            foreach (KeyValuePair<int, LayerSettings> entry in previous.Entries)
            {
                // Assigned after the new layers, so a layer number present in both keeps the
                // previous set's settings.
                Entries[entry.Key] = entry.Value;
            }
            foreach (KeyValuePair<string, Stream> stream in previous.Streams)
            {
                // The previous set's streams go into the caller's shared table, not into this
                // set's Streams.
                sharedStreams[stream.Key] = stream.Value;
            }
            // The previous set's blocks and rows are not taken over, so they are freed here; it now
            // shares its layers and streams with this one, so its dispose must not free them.
            previous.DisposeChildren();
            foreach (ViewerBundle block in previous.Blocks)
            {
                block.Dispose();
            }
            previous.Blocks.Clear();
            foreach (LayerRow row in previous.Rows)
            {
                row.Dispose();
            }
            previous.Rows.Clear();
            previous.ownsResources = false;
        }
        XElement group = element.Element(StringResolver.ResolveString(194123273));
        if (group != null)
        {
            foreach (XElement rowElement in group.Elements(StringResolver.ResolveString(194123315)))
            {
                // Rows are built after the merge, so they also see the previous set's layers.
                Rows.Add(new LayerRow(rowElement, streams, Entries));
            }
        }
        if (!skipBlocks)
        {
            group = element.Element(StringResolver.ResolveString(194123303));
            if (group != null)
            {
                foreach (XElement blockElement in group.Elements(StringResolver.ResolveString(194123315)))
                {
                    Blocks.Add(new ViewerBundle(blockElement, streams, sharedStreams));
                }
            }
        }
        XAttribute enabledAttribute = element.Attribute(StringResolver.ResolveString(194122192));
        if (enabledAttribute != null)
        {
            // A missing attribute leaves the set disabled, and any value other than true or false
            // makes Parse throw.
            IsEnabled = bool.Parse(enabledAttribute.Value);
        }
    }

    public void Dispose()
    {
        ReleaseResources(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Runs at most once. With disposing false it only gives up ownership and frees nothing.
    /// </summary>
    public void ReleaseResources(bool disposing)
    {
        if (!ownsResources)
        {
            return;
        }
        if (disposing)
        {
            DisposeChildren();
            foreach (ViewerBundle block in Blocks)
            {
                block.Dispose();
            }
            Blocks.Clear();
            foreach (LayerRow row in Rows)
            {
                row.Dispose();
            }
            Rows.Clear();
            foreach (LayerSettings entry in Entries.Values)
            {
                entry.Dispose();
            }
            Entries.Clear();
            if (Streams != null)
            {
                foreach (Stream stream in Streams.Values)
                {
                    stream.Dispose();
                }
                Streams.Clear();
            }
        }
        ownsResources = false;
    }

    public void DisposeChildren()
    {
        foreach (ViewerBundle block in Blocks)
        {
            block.ReleaseResources();
        }
        foreach (LayerRow row in Rows)
        {
            row.ReleaseResources();
        }
    }

    public void ApplyTo(Matrix4 transform)
    {
        foreach (ViewerBundle block in Blocks)
        {
            foreach (SectionInfo section in block.sections)
            {
                section.UpdateOutline(transform);
            }
            foreach (LinkedPairElement note in block.notes)
            {
                note.UpdateOutline(transform);
            }
            foreach (FigureInfo figure in block.figures)
            {
                figure.UpdateOutline(transform);
            }
        }
    }

    public void SetContext(BoundingBox2 context)
    {
        // Always combines with the root context, never with the earlier current one.
        CurrentContext = BoundingBox2.Combine(RootContext, context);
        foreach (ViewerBundle block in Blocks)
        {
            block.ApplyTo(CurrentContext);
        }
    }

    /// <summary>
    /// Turns each element into the running sum of itself and all earlier ones, read as bytes,
    /// 16-bit or 32-bit unsigned values. For example, bytes 3, 2, 5 become 3, 5, 10. Trailing bytes
    /// that do not fill a whole element are not summed, and other element types are left untouched.
    /// </summary>
    public static void AccumulateSums(byte[] data, Type elementType)
    {
        ModelPart.BufferView view = new ModelPart.BufferView { Bytes = data };
        if (elementType == typeof(byte))
        {
            for (int i = 1; i < data.Length; i++)
            {
                data[i] += data[i - 1];
            }
            return;
        }
        if (elementType == typeof(ushort))
        {
            ushort[] values = view.UShorts;
            for (int i = 1; i < data.Length / 2; i++)
            {
                values[i] += values[i - 1];
            }
            return;
        }
        if (elementType == typeof(uint))
        {
            uint[] values = view.UInts;
            for (int i = 1; i < data.Length / 4; i++)
            {
                values[i] += values[i - 1];
            }
        }
    }

    /// <summary>
    /// Regroups a buffer stored as eight equal planes so that each output group of eight takes one
    /// byte from each plane in turn. For 16 bytes, outputs 0 to 7 are inputs 0, 2, ..., 14 and
    /// outputs 8 to 15 are inputs 1, 3, ..., 15. The length must be a multiple of eight, or the
    /// last group writes past the end and throws.
    /// </summary>
    public static void Deinterleave(byte[] data)
    {
        int length = data.Length;
        byte[] copy = new byte[length];
        Array.Copy(data, copy, length);
        for (int i = 0; i < length; i += 8)
        {
            for (int j = 0; j < 8; j++)
            {
                data[i + j] = copy[length / 8 * j + i / 8];
            }
        }
    }
}
