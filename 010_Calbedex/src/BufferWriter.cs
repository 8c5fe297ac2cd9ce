using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// Binary side of the model archive that the scene exporter, ModelGroup2 and ModelXmlCodec fill: one
/// growing stream per buffer kind, and the XML attributes that point into them, in the form
/// ModelXmlCodec's own reader (DataAccessor.ParseAccessor, OpenDataReaders) takes apart again. The
/// two trailing flags of siz are not read by any caller's reader: unused.
/// </summary>
internal static class BufferWriter
{
    public enum BufferKind
    {
        Vertices,
        Vertex,
        Index,
        Vector,
        PackedVertex
    }

    public static readonly IFormatProvider siw = CultureInfo.InvariantCulture;

    public sealed class StreamEntry
    {
        public readonly BinaryWriter sjp = new BinaryWriter(new MemoryStream());
        public BufferKind Kind;
        /// <summary>Where the block last reserved by sjo starts.</summary>
        public long Start;
    }

    public sealed class BufferStream : IDisposable
    {
        public readonly List<StreamEntry> sjl = new List<StreamEntry>();

        public BufferStream(bool unused) { }

        /// <summary>Reserves a block in the stream of that kind and returns the stream's index.</summary>
        public int sjo(int byteCount, BufferKind kind)
        {
            int index = sjl.FindIndex(e => e.Kind == kind);
            if (index < 0)
            {
                sjl.Add(new StreamEntry { Kind = kind });
                index = sjl.Count - 1;
            }
            sjl[index].sjp.Flush();
            sjl[index].Start = sjl[index].sjp.BaseStream.Length;
            return index;
        }

        public StreamEntry sjm(int index) => sjl[index];

        public void Dispose()
        {
            foreach (StreamEntry entry in sjl)
                entry.sjp.Dispose();
        }
    }

    /// <summary>The same bytes seen as shorts or ints (one array, three views).</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct PackedBuffer
    {
        [FieldOffset(0)] public byte[] sji;
        [FieldOffset(0)] public short[] sjj;
        [FieldOffset(0)] public int[] sjk;
    }

    /// <summary>Writes the accessor attributes of the block last reserved in the stream: where, how many, what type.</summary>
    public static string siy(XmlWriter writer, BufferStream stream, int count, string type, int streamIndex, int stride)
    {
        string location = streamIndex.ToString(siw) + StringResolver.ResolveString(194175799) + stream.sjm(streamIndex).Start.ToString(siw);
        writer.WriteAttributeString(StringResolver.ResolveString(194122500), location);
        writer.WriteAttributeString(StringResolver.ResolveString(194122553), count.ToString(siw));
        writer.WriteAttributeString(StringResolver.ResolveString(194122579), type);
        return location;
    }

    /// <summary>Writes index values as 16-bit (shortIndices) or 32-bit integers and their accessor.</summary>
    public static string siz(XmlWriter writer, BufferStream stream, bool shortIndices, int[] values, bool unused1, bool unused2)
    {
        int index = stream.sjo(values.Length * (shortIndices ? 2 : 4), BufferKind.Index);
        string type = StringResolver.ResolveString(194202304) + StringResolver.ResolveString(shortIndices ? 194124999 : 194124086);
        string location = siy(writer, stream, values.Length, type, index, shortIndices ? 2 : 4);
        foreach (int value in values)
        {
            if (shortIndices)
                stream.sjm(index).sjp.Write((short)value);
            else
                stream.sjm(index).sjp.Write(value);
        }
        return location;
    }

    /// <summary>Lists the streams, by the entry names ModelXmlCodec.WriteArchive gives them.</summary>
    public static void six(XmlWriter writer, BufferStream stream)
    {
        for (int i = 0; i < stream.sjl.Count; i++)
        {
            writer.WriteStartElement(StringResolver.ResolveString(194125095));
            writer.WriteAttributeString(StringResolver.ResolveString(194123706), StringResolver.ResolveString(194125095) + i.ToString(StringResolver.ResolveString(194194757)));
            writer.WriteEndElement();
        }
    }

    public static string sjc(Vector33 vector, string format)
    {
        string separator = StringResolver.ResolveString(194124230);
        return vector.nvq.ToString(format, siw) + separator + vector.nvr.ToString(format, siw) + separator + vector.nvs.ToString(format, siw);
    }

    public static Vector33 sjd(string text)
    {
        string[] parts = text.Split(new[] { StringResolver.ResolveString(194124230) }, StringSplitOptions.RemoveEmptyEntries);
        return new Vector33(float.Parse(parts[0], siw), float.Parse(parts[1], siw), float.Parse(parts[2], siw));
    }

    public static string sje(XmlNode node, string name) => node.Attributes[name]?.Value;

    public static int sjf(XmlNode node, string name) => int.Parse(node.Attributes[name].Value, siw);

    public static bool sjg(XmlNode node, string name)
    {
        string value = node.Attributes[name]?.Value;
        return value == "1" || (bool.TryParse(value, out bool flag) && flag);
    }
}
