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
/// two trailing flags of WriteIndices are not read by any caller's reader: unused.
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

    public static readonly IFormatProvider InvariantCulture = CultureInfo.InvariantCulture;

    public sealed class StreamEntry
    {
        public readonly BinaryWriter Writer = new BinaryWriter(new MemoryStream());
        public BufferKind Kind;
        /// <summary>Where the block last reserved by Reserve starts.</summary>
        public long Start;
    }

    public sealed class BufferStream : IDisposable
    {
        public readonly List<StreamEntry> Streams = new List<StreamEntry>();

        public BufferStream(bool unused) { }

        /// <summary>Reserves a block in the stream of that kind and returns the stream's index.</summary>
        public int Reserve(int byteCount, BufferKind kind)
        {
            int index = Streams.FindIndex(e => e.Kind == kind);
            if (index < 0)
            {
                Streams.Add(new StreamEntry { Kind = kind });
                index = Streams.Count - 1;
            }
            Streams[index].Writer.Flush();
            Streams[index].Start = Streams[index].Writer.BaseStream.Length;
            return index;
        }

        public StreamEntry EntryAt(int index) => Streams[index];

        public void Dispose()
        {
            foreach (StreamEntry entry in Streams)
                entry.Writer.Dispose();
        }
    }

    /// <summary>The same bytes seen as shorts or ints (one array, three views).</summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct PackedBuffer
    {
        [FieldOffset(0)] public byte[] Bytes;
        [FieldOffset(0)] public short[] Shorts;
        [FieldOffset(0)] public int[] Ints;
    }

    /// <summary>Writes the accessor attributes of the block last reserved in the stream: where, how many, what type.</summary>
    public static string WriteAccessor(XmlWriter writer, BufferStream stream, int count, string type, int streamIndex, int stride)
    {
        string location = streamIndex.ToString(InvariantCulture) + StringResolver.ResolveString(194175799) + stream.EntryAt(streamIndex).Start.ToString(InvariantCulture);
        writer.WriteAttributeString(StringResolver.ResolveString(194122500), location);
        writer.WriteAttributeString(StringResolver.ResolveString(194122553), count.ToString(InvariantCulture));
        writer.WriteAttributeString(StringResolver.ResolveString(194122579), type);
        return location;
    }

    /// <summary>Writes index values as 16-bit (shortIndices) or 32-bit integers and their accessor.</summary>
    public static string WriteIndices(XmlWriter writer, BufferStream stream, bool shortIndices, int[] values, bool unused1, bool unused2)
    {
        int index = stream.Reserve(values.Length * (shortIndices ? 2 : 4), BufferKind.Index);
        string type = StringResolver.ResolveString(194202304) + StringResolver.ResolveString(shortIndices ? 194124999 : 194124086);
        string location = WriteAccessor(writer, stream, values.Length, type, index, shortIndices ? 2 : 4);
        foreach (int value in values)
        {
            if (shortIndices)
                stream.EntryAt(index).Writer.Write((short)value);
            else
                stream.EntryAt(index).Writer.Write(value);
        }
        return location;
    }

    /// <summary>Lists the streams, by the entry names ModelXmlCodec.WriteArchive gives them.</summary>
    public static void WriteStreamList(XmlWriter writer, BufferStream stream)
    {
        for (int i = 0; i < stream.Streams.Count; i++)
        {
            writer.WriteStartElement(StringResolver.ResolveString(194125095));
            writer.WriteAttributeString(StringResolver.ResolveString(194123706), StringResolver.ResolveString(194125095) + i.ToString(StringResolver.ResolveString(194194757)));
            writer.WriteEndElement();
        }
    }

    public static string FormatVector(Vector33 vector, string format)
    {
        string separator = StringResolver.ResolveString(194124230);
        return vector.FloatX.ToString(format, InvariantCulture) + separator + vector.FloatY.ToString(format, InvariantCulture) + separator + vector.FloatZ.ToString(format, InvariantCulture);
    }

    public static Vector33 ParseVector(string text)
    {
        string[] parts = text.Split(new[] { StringResolver.ResolveString(194124230) }, StringSplitOptions.RemoveEmptyEntries);
        return new Vector33(float.Parse(parts[0], InvariantCulture), float.Parse(parts[1], InvariantCulture), float.Parse(parts[2], InvariantCulture));
    }

    public static string GetAttribute(XmlNode node, string name) => node.Attributes[name]?.Value;

    public static int GetIntAttribute(XmlNode node, string name) => int.Parse(node.Attributes[name].Value, InvariantCulture);

    public static bool GetFlagAttribute(XmlNode node, string name)
    {
        string value = node.Attributes[name]?.Value;
        return value == "1" || (bool.TryParse(value, out bool flag) && flag);
    }
}
