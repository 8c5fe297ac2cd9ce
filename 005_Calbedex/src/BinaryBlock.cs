/*
 * Decodes typed binary chunks, each described by an XML element, from one or more streams into
 * integer, float, vector and texture-coordinate arrays. Alongside sit helpers that map project
 * state, build a project service, join points into text and report staged progress.
 * BinaryBlock.FromElement resolves an element's type, stream, byte offset and element count. Each
 * Read method then seeks to Offset and decodes Count elements by chunk type, so the size methods
 * and the readers must agree on which type strings form each group. ProgressTracker needs
 * UpdateCount to set a total before ReportProgress turns an index into a percentage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;

internal sealed class StringFilter : ValidatorBase<string>
{
    /// <summary>
    /// Negates abb.iky, so a value counts as filled exactly when that check is false.
    /// </summary>
    private bool IsFilled(string value)
    {
        return !abb.iky(value);
    }

    [Serializable]
    private sealed class StringConverter
    {
        /// <summary>
        /// One shared instance, created when the class is first used; Convert keeps no per-instance
        /// state.
        /// </summary>
        public static readonly StringConverter Instance = new StringConverter();
        public static Func<string, string> KeyTransform;

        /// <summary>
        /// Looks the key up through ButtonResources.nzh and returns fvn of the result.
        /// </summary>
        internal string Convert(string key)
        {
            return ButtonResources.nzh(key).fvn();
        }
    }
}


internal sealed class BinaryBlock
{
    /// <summary>
    /// Set only by FromElement from the element's type attribute; every size and read method
    /// branches on it and throws for a value outside its own groups.
    /// </summary>
    private string chunkType;
    public Stream Source;
    /// <summary>
    /// Byte position from the start of Source; each read seeks here first, so reads do not depend
    /// on where the stream was left.
    /// </summary>
    public int Offset;
    /// <summary>
    /// Number of elements, not bytes or components; the byte length comes from GetElementSize.
    /// </summary>
    public int Count;

    /// <summary>
    /// Returns null when the named child element is absent, and throws when expectedType is given
    /// and differs from the element's type. A null expectedType accepts any type. The offset
    /// attribute is either a bare number, read from streams[0], or "index:offset": for "2:4096",
    /// streams[2] is used at byte 4096. Blocks built from the same list can share one stream
    /// object.
    /// </summary>
    public static BinaryBlock FromElement(List<Stream> streams, XElement parent, string name, string expectedType)
    {
        XElement element = parent.Element(name);
        if (element == null)
        {
            return null;
        }

        string type = element.Attribute(ResourceStringCache.GetString(-1250842235)).Value;
        if (expectedType != null)
        {
            if (type != expectedType)
            {
                throw new Exception(ResourceStringCache.GetString(-1250842218) + name + ResourceStringCache.GetString(-1250842185) + type + ResourceStringCache.GetString(-1250842164) + expectedType);
            }
        }

        string offset = element.Attribute(ResourceStringCache.GetString(-1250842158)).Value;
        int separator = offset.IndexOf(':');
        return new BinaryBlock { Source = separator < 0 ? streams[0] : streams[int.Parse(offset.Substring(0, separator))], Offset = separator < 0 ? int.Parse(offset) : int.Parse(offset.Substring(separator + 1)), chunkType = type, Count = int.Parse(element.Attribute(ResourceStringCache.GetString(-1250842129)).Value) };
    }

    /// <summary>
    /// Allocates exactly GetElementSize bytes and fills them with one Read call from Offset.
    /// </summary>
    public byte[] ReadBytes()
    {
        Source.Seek(Offset, SeekOrigin.Begin);
        byte[] buffer = new byte[GetElementSize()];
        Source.Read(buffer, 0, buffer.Length);
        return buffer;
    }

    /// <summary>
    /// Reuses the caller's buffer when it already holds GetElementSize bytes. Otherwise it
    /// allocates at least 20000 bytes, or a third more than needed, to leave room for later calls.
    /// A 30000-byte chunk gets 40000 bytes, and a 6000-byte chunk gets 20000. Only the first
    /// GetElementSize bytes are written, so the buffer length is not the data length.
    /// </summary>
    public void ReadBytes(ref byte[] buffer)
    {
        Source.Seek(Offset, SeekOrigin.Begin);
        if (buffer == null || buffer.Length < GetElementSize())
        {
            buffer = new byte[Math.Max(20000, GetElementSize() * 4 / 3)];
        }

        Source.Read(buffer, 0, GetElementSize());
    }

    public ushort[] ReadUShorts()
    {
        ushort[] values = new ushort[Count];
        Source.Seek(Offset, SeekOrigin.Begin);
        // The final true leaves Source open when the reader is disposed, so the block can be read
        // again.
        using (BinaryReader reader = new BinaryReader(Source, new UTF8Encoding(), true))
        {
            // The 2-byte types give one value per element, and the 4-byte types checked next give
            // two. With Count 10 that is 10 and 20 values.
            if (chunkType == ResourceStringCache.GetString(-1250842090) || chunkType == ResourceStringCache.GetString(-1250842119))
            {
                for (int i = 0; i < Count; i++)
                {
                    values[i] = reader.ReadUInt16();
                }

                return values;
            }

            if (chunkType == ResourceStringCache.GetString(-1250842041) || chunkType == ResourceStringCache.GetString(-1250842124))
            {
                values = new ushort[Count * 2];
                for (int i = 0; i < Count * 2; i++)
                {
                    values[i] = reader.ReadUInt16();
                }

                return values;
            }

            // Any type other than these four throws, including 8-byte and float types.
            throw new Exception(ResourceStringCache.GetString(-1250842621) + chunkType);
        }
    }

    public short[] ReadShorts()
    {
        short[] values;
        Source.Seek(Offset, SeekOrigin.Begin);
        using (BinaryReader reader = new BinaryReader(Source, new UTF8Encoding(), true))
        {
            if (chunkType == ResourceStringCache.GetString(-1250842119) || chunkType == ResourceStringCache.GetString(-1250842090))
            {
                values = new short[Count];
                for (int i = 0; i < Count; i++)
                {
                    values[i] = reader.ReadInt16();
                }

                return values;
            }

            if (chunkType == ResourceStringCache.GetString(-1250842124) || chunkType == ResourceStringCache.GetString(-1250842041))
            {
                values = new short[Count * 2];
                for (int i = 0; i < Count * 2; i++)
                {
                    values[i] = reader.ReadInt16();
                }

                return values;
            }

            // The third group reads four 16-bit values per element. -1250842558 is also the 8-byte
            // type that ReadVectorData decodes as quantized x, y, z plus an extra word.
            if (chunkType == ResourceStringCache.GetString(-1250842569) || chunkType == ResourceStringCache.GetString(-1250842558))
            {
                values = new short[Count * 4];
                for (int i = 0; i < Count * 4; i++)
                {
                    values[i] = reader.ReadInt16();
                }

                return values;
            }

            throw new Exception(ResourceStringCache.GetString(-1250842530) + chunkType);
        }
    }

    /// <summary>
    /// Returns the chunk's total byte length, Count times the per-element size GetComponentSize
    /// reports. Types fall into groups of 2, 4, 8 and 12 bytes. Count 100 of a 12-byte type gives
    /// 1200.
    /// </summary>
    public int GetElementSize()
    {
        string type = chunkType;
        if (type == ResourceStringCache.GetString(-1250842090) || type == ResourceStringCache.GetString(-1250842119))
        {
            return Count * 2;
        }

        if (type == ResourceStringCache.GetString(-1250842483) || type == ResourceStringCache.GetString(-1250842305) || type == ResourceStringCache.GetString(-1250842124) || type == ResourceStringCache.GetString(-1250842041))
        {
            return Count * 4;
        }

        if (type == ResourceStringCache.GetString(-1250842558) || type == ResourceStringCache.GetString(-1250842472) || type == ResourceStringCache.GetString(-1250842473) || type == ResourceStringCache.GetString(-1250842462) || type == ResourceStringCache.GetString(-1250842103) || type == ResourceStringCache.GetString(-1250842439))
        {
            return Count * 8;
        }

        if (type == ResourceStringCache.GetString(-1250842444))
        {
            return Count * 12;
        }

        throw new Exception(ResourceStringCache.GetString(-1250842429) + chunkType);
    }

    /// <summary>
    /// Per-element byte size. Its type groups mirror GetElementSize, so a type added to one needs
    /// adding to the other.
    /// </summary>
    public int GetComponentSize()
    {
        string type = chunkType;
        if (type == ResourceStringCache.GetString(-1250842090) || type == ResourceStringCache.GetString(-1250842119))
        {
            return 2;
        }

        if (type == ResourceStringCache.GetString(-1250842483) || type == ResourceStringCache.GetString(-1250842305) || type == ResourceStringCache.GetString(-1250842124) || type == ResourceStringCache.GetString(-1250842041))
        {
            return 4;
        }

        if (type == ResourceStringCache.GetString(-1250842558) || type == ResourceStringCache.GetString(-1250842472) || type == ResourceStringCache.GetString(-1250842473) || type == ResourceStringCache.GetString(-1250842462) || type == ResourceStringCache.GetString(-1250842103) || type == ResourceStringCache.GetString(-1250842439))
        {
            return 8;
        }

        if (type == ResourceStringCache.GetString(-1250842444))
        {
            return 12;
        }

        throw new Exception(ResourceStringCache.GetString(-1250842429) + chunkType);
    }

    public int[] ReadInts()
    {
        Source.Seek(Offset, SeekOrigin.Begin);
        using (BinaryReader reader = new BinaryReader(Source, new UTF8Encoding(), true))
        {
            return ReadIntArray(reader, Count, chunkType);
        }
    }

    public uint[] ReadUInts()
    {
        Source.Seek(Offset, SeekOrigin.Begin);
        using (BinaryReader reader = new BinaryReader(Source, new UTF8Encoding(), true))
        {
            return ReadUIntArray(reader, Count, chunkType);
        }
    }

    /// <summary>
    /// 8-byte types return two ints per element, 4-byte types one, and 2-byte types one
    /// sign-extended short. So the array length is count or count*2 depending on type.
    /// </summary>
    public static int[] ReadIntArray(BinaryReader reader, int count, string type)
    {
        int[] values = new int[count];
        if (type == ResourceStringCache.GetString(-1250842462) || type == ResourceStringCache.GetString(-1250842103))
        {
            values = new int[count * 2];
            for (int i = 0; i < count * 2; i++)
            {
                values[i] = reader.ReadInt32();
            }
        }
        else if (type == ResourceStringCache.GetString(-1250842483) || type == ResourceStringCache.GetString(-1250842305))
        {
            for (int i = 0; i < count; i++)
            {
                values[i] = reader.ReadInt32();
            }
        }
        else if (type == ResourceStringCache.GetString(-1250842119) || type == ResourceStringCache.GetString(-1250842090))
        {
            for (int i = 0; i < count; i++)
            {
                values[i] = reader.ReadInt16();
            }
        }
        else
        {
            throw new Exception(ResourceStringCache.GetString(-1250842388) + type);
        }

        return values;
    }

    /// <summary>
    /// Same layout rules as ReadIntArray, but 2-byte values are zero-extended: 0xFFFF becomes
    /// 65535, not -1.
    /// </summary>
    public static uint[] ReadUIntArray(BinaryReader reader, int count, string type)
    {
        uint[] values = new uint[count];
        if (type == ResourceStringCache.GetString(-1250842462) || type == ResourceStringCache.GetString(-1250842103))
        {
            values = new uint[count * 2];
            for (int i = 0; i < count * 2; i++)
            {
                values[i] = reader.ReadUInt32();
            }
        }
        else if (type == ResourceStringCache.GetString(-1250842483) || type == ResourceStringCache.GetString(-1250842305))
        {
            for (int i = 0; i < count; i++)
            {
                values[i] = reader.ReadUInt32();
            }
        }
        else if (type == ResourceStringCache.GetString(-1250842119) || type == ResourceStringCache.GetString(-1250842090))
        {
            for (int i = 0; i < count; i++)
            {
                values[i] = reader.ReadUInt16();
            }
        }
        else
        {
            throw new Exception(ResourceStringCache.GetString(-1250842388) + type);
        }

        return values;
    }

    /// <summary>
    /// precision picks how the 8-byte quantized type is unpacked; transform is applied only to that
    /// type.
    /// </summary>
    public Vector3F[] ReadVectors(int precision, Matrix4 transform)
    {
        Source.Seek(Offset, SeekOrigin.Begin);
        using (BinaryReader reader = new BinaryReader(Source, new UTF8Encoding(), true))
        {
            return ReadVectorData(reader, Count, precision, transform);
        }
    }

    private Vector3F[] ReadVectorData(BinaryReader reader, int count, int precision, Matrix4 transform)
    {
        // Seeks again through the reader's base stream, which is Source here, so the method reads
        // from Offset whoever positioned the stream.
        reader.BaseStream.Seek(Offset, SeekOrigin.Begin);
        Vector3F[] vectors = new Vector3F[count];
        // The 12-byte type is three raw floats per vector, used without scaling or transform.
        if (chunkType == ResourceStringCache.GetString(-1250842444))
        {
            for (int i = 0; i < count; i++)
            {
                vectors[i] = new Vector3F(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            }
        }
        else if (chunkType == ResourceStringCache.GetString(-1250842558))
        {
            // The divisor is the largest value the widened component can hold: 18 bits for
            // precision 19, 16 bits for 17, 15 bits otherwise.
            int range = precision == 19 ? 262143 : precision == 17 ? 65535 : 32767;
            float scale = 1f / range;
            for (int i = 0; i < count; i++)
            {
                short x = reader.ReadInt16();
                short y = reader.ReadInt16();
                short z = reader.ReadInt16();
                // The fourth short carries low-order bits that extend the three 16-bit components.
                short extra = reader.ReadInt16();
                if (precision == 19)
                {
                    // Each component gains three low bits from the extra word. x takes bits 1–3, y
                    // bits 9–10 and bit 0, and z bit 15 and bits 7–8. The result is divided by
                    // 262143.
                    vectors[i] = new Vector3F(x << 3 | (extra >> 1 & 7), y << 3 | (extra >> 8 & 6) | (extra & 1), z << 3 | (extra >> 13 & 4) | extra >> 7 & 3) * scale;
                }
                else if (precision == 17)
                {
                    // Each component gains one low bit: x from bit 0, y from bit 7 and z from bit
                    // 15. With x = 100 and bit 0 set, x becomes 201, then 201/65535.
                    vectors[i] = new Vector3F(x << 1 | extra & 1, y << 1 | extra >> 7 & 1, z << 1 | extra >> 15 & 1) * scale;
                }
                else
                {
                    vectors[i] = new Vector3F(x, y, z) * scale;
                }

                vectors[i] = transform.lzb(vectors[i]);
            }
        }
        else
        {
            throw new Exception(ResourceStringCache.GetString(-1250842855) + chunkType);
        }

        return vectors;
    }

    /// <summary>
    /// Reads Count pairs of floats whatever the chunk type, so the type is not checked here.
    /// </summary>
    public Vector2F[] ReadTexCoords()
    {
        Vector2F[] coords = new Vector2F[Count];
        Source.Seek(Offset, SeekOrigin.Begin);
        using (BinaryReader reader = new BinaryReader(Source, new UTF8Encoding(), true))
        {
            for (int i = 0; i < Count; i++)
            {
                coords[i] = new Vector2F(reader.ReadSingle(), reader.ReadSingle());
            }
        }

        return coords;
    }

    /// <summary>
    /// Disposes and clears Source, after which every read on this block fails. A stream shared by
    /// other blocks from the same list is disposed for them too.
    /// </summary>
    public void Close()
    {
        Source?.Dispose();
        Source = null;
    }

    public void Dispose2()
    {
        Close();
    }
}

internal static class ProjectExtensions
{
    /// <summary>
    /// A null state maps to null. The project id, a nullable long, becomes a nullable EntityId, so
    /// no id stays null rather than zero.
    /// </summary>
    internal static CurrentUser ToProjectSettings(this RecentProjectState state)
    {
        if (state == null)
        {
            return null;
        }

        CurrentUser user = new CurrentUser();
        user.krg(state.LastLogProjectOpen);
        long? projectId = state.LatestProjectID;
        EntityId? entityId = projectId.HasValue ? new EntityId?((EntityId)projectId.GetValueOrDefault()) : null;
        user.kre(entityId);
        return user;
    }
}

internal static class PluginExtensions
{
    public static IProjectService CreateBus(this ApiItem item, string name, EntityId entityId)
    {
        // The CAD program is detected when the call is made and passed to bus with the item's wlq,
        // the given name and the entity id.
        Calbedex.Plugins.Core.Client.Shared.Models.CadProgram program = ProgramDetector.lkd();
        return new bus(item.wlq, name, program, entityId);
    }

    public static bool IsProdOrSdsEnabled()
    {
        // True in the Prod environment. Otherwise it depends on the EnableSDS setting, which is
        // checked only when the first test fails.
        return bpi.rxq() == Calbedex.Plugins.Core.RPC.Environment.Prod || EnvironmentRegistry.nbn(Calbedex.Plugins.Core.Config.PluginConfigKey.EnableSDS);
    }
}

[Version(1), Marker(0)]
internal sealed class ItemList : List<PointVector>
{
    /// <summary>
    /// Each point's text is followed by the separator, including the last. An empty list gives an
    /// empty string.
    /// </summary>
    public override string ToString()
    {
        string result = string.Empty;
        foreach (PointVector point in this)
        {
            result = result + point.ToString() + ResourceStringCache.GetString(-1250843888);
        }

        return result;
    }
}

internal sealed class ProgressTracker
{
    private readonly PluginBase plugin;

    /// <summary>
    /// Number of items the progress is spread over, set through UpdateCount. GetPercent divides by
    /// it, so it needs a positive value before a nonzero stage is reported.
    /// </summary>
    private int totalCount;

    public ProgressTracker(PluginBase plugin)
    {
        this.plugin = plugin;
    }

    private int GetTotalCount()
    {
        return totalCount;
    }

    private void SetTotalCount(int value)
    {
        totalCount = value;
    }

    public void UpdateCount(int count)
    {
        SetTotalCount(count);
    }

    public void ReportProgress(amq stage, int index)
    {
        string message = GetMessage(stage, null);
        int percent = GetPercent(stage, index);
        plugin.nfm(message, percent);
    }

    public void ReportProgress(amq stage, string name, int index)
    {
        string message = GetMessage(stage, name);
        int percent = GetPercent(stage, index);
        plugin.nfm(message, percent);
    }

    /// <summary>
    /// The name is converted with ReflectionHelper.epm only when given. Stages fnx and fnz put it
    /// into their messages, fny ignores it, and any other stage gives an empty string.
    /// </summary>
    private static string GetMessage(amq stage, string name)
    {
        string displayName = name != null ? ReflectionHelper.epm(name) : null;
        switch (stage)
        {
            case amq.fny:
                return ButtonResources.nwk.fvn();
            case amq.fnx:
                return ButtonResources.nzi(displayName).fvn();
            case amq.fnz:
                return ButtonResources.nzj(displayName).fvn();
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Stage value 0 always reports 0. Other stages start at 10 and spread the remaining 90 evenly
    /// over totalCount items, and fnz adds half a step. The result is capped at 100. With a total
    /// of 9 the step is 10, so index 3 gives 40, or 45 at stage fnz.
    /// </summary>
    private int GetPercent(amq stage, int index)
    {
        if (stage == 0)
        {
            return 0;
        }

        int percent = 10;
        double step = 90d / GetTotalCount();
        percent += (int)(index * step);
        if (stage == amq.fnz)
        {
            percent += (int)(step * 0.5);
        }

        if (percent <= 100)
        {
            return percent;
        }

        return 100;
    }
}
