/*
 * Locates a typed binary buffer, described by a child element of a mesh XML node, and decodes it
 * from one of a list of streams. FromElement turns the element's type, pointer and count
 * attributes into a stream, a byte offset and an element count. Each Read method then seeks to
 * that offset and decodes elements according to the type string; unknown types throw. Because
 * every read seeks first, blocks that share a stream can be read in any order, but reads on one
 * stream must not interleave. Close disposes the stream, which affects every block that points at
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Text;

internal sealed class DataBlock
{

    /// <summary>
    /// Stream that holds the buffer. It can be the same instance for many blocks built from one
    /// list, so closing one block closes it for all of them.
    /// </summary>
    public Stream DataStream;
    /// <summary>
    /// Byte position of the first element within DataStream, parsed from the pointer attribute.
    /// </summary>
    public int Offset;
    /// <summary>
    /// Element count from the count attribute. Some types store two or four values per element, so
    /// readers may return more values than this.
    /// </summary>
    public int ElementCount;
    /// <summary>
    /// Raw type attribute text. Several formats are matched both with and without a trailing
    /// semicolon, and each method lists the spellings it accepts.
    /// </summary>
    private string type;

    /// <summary>
    /// Returns null when the named child is missing, so callers can treat buffers as optional. When
    /// meshType is given, the element's type must equal it exactly or an exception is thrown.
    /// </summary>
    public static DataBlock FromElement(List<Stream> streams, XElement meshn, string name, string meshType)
    {
        var buffern = meshn.Element(name);
        if (buffern == null)
            return null;

        // The type, pointer and count attributes are required; a missing one throws when its Value
        // is read.
        var type = buffern.Attribute("type").Value;

        if (meshType != null)
        {
            if (type != meshType)
                throw new Exception("Mesh " + name + " type not supported: " + type + " should be " + meshType);
        }

        var ptr = buffern.Attribute("pointer").Value;
        // The pointer is either a bare offset into streams[0] or "stream:offset". For example,
        // "2:4096" selects streams[2] at byte 4096, and "4096" selects streams[0] at byte 4096.
        var index = ptr.IndexOf(':');
        
        return new DataBlock
        {
            DataStream = index < 0 ? streams[0] : streams[ Int32.Parse(ptr.Substring(0, index)) ],
            Offset = index < 0 ? Int32.Parse(ptr) : Int32.Parse(ptr.Substring(index + 1)),

            type = type,
            ElementCount = Int32.Parse(buffern.Attribute("count").Value)
        };
    }

    /// <summary>
    /// Allocates exactly GetTotalSize bytes and fills them with one Read starting at Offset.
    /// </summary>
    public byte[] ReadBytes()
    {
        DataStream.Seek(Offset, SeekOrigin.Begin);
        byte[] arr = new byte[GetTotalSize()];
        DataStream.Read(arr, 0, arr.Length);
        return arr;
    }

    /// <summary>
    /// Reuses the caller's array when it is large enough. Otherwise it replaces the array with one
    /// of at least 20000 bytes and a third more than needed, so growing blocks reallocate less
    /// often; for 30000 needed bytes the new array holds 40000. Only the first GetTotalSize bytes
    /// are written, and any later bytes keep their old contents.
    /// </summary>
    public void ReadBytesInto(ref byte[] arr)
    {
        DataStream.Seek(Offset, SeekOrigin.Begin);
        if (arr == null || arr.Length < GetTotalSize())
        {
            arr = new byte[Math.Max(20000, GetTotalSize() * 4 / 3)];
        }
        DataStream.Read(arr, 0, GetTotalSize());
    }

    /// <summary>
    /// Returns ElementCount values for ui16. For f2 it returns ElementCount*2, because an f2
    /// element is two 16-bit halves; three f2 elements give six ushorts.
    /// </summary>
    public ushort[] ReadUInt16Array()
    {
        ushort[] arr;
        DataStream.Seek(Offset, SeekOrigin.Begin);

        // Passing true for leaveOpen keeps DataStream open when the reader is disposed, so the
        // block can be read again later.
        using (var reader = new BinaryReader(DataStream, new UTF8Encoding(), true))
        {
            if (type == "ui16;" || type == "ui16")
            {
                arr = new ushort[ElementCount];
                for (var i = 0; i < ElementCount; i++)
                    arr[i] = reader.ReadUInt16();
            }
            else if (type == "f2" || type == "f2;")
            {
                arr = new ushort[ElementCount * 2];
                for (var i = 0; i < ElementCount * 2; i++)
                    arr[i] = reader.ReadUInt16();
            }
            else
            {
                throw new Exception("Forge index buffer not supported: " + type);
            }
        }

        return arr;
    }

    /// <summary>
    /// Signed counterpart of ReadUInt16Array. It also accepts f3_SNorm16_ColorSpace21, which holds
    /// four 16-bit values per element, matching its 8-byte size in GetTotalSize.
    /// </summary>
    public short[] ReadInt16Array()
    {
        short[] arr;
        DataStream.Seek(Offset, SeekOrigin.Begin);

        using (var reader = new BinaryReader(DataStream, new UTF8Encoding(), true))
        {
            if (type == "ui16" || type == "ui16;")
            {
                arr = new short[ElementCount];
                for (var i = 0; i < ElementCount; i++)
                    arr[i] = reader.ReadInt16();
            }
            else if (type == "f2;" || type == "f2")
            {
                arr = new short[ElementCount * 2];
                for (var i = 0; i < ElementCount * 2; i++)
                    arr[i] =  reader.ReadInt16();
            }
            else if (type == "f3_SNorm16_ColorSpace21;" || type == "f3_SNorm16_ColorSpace21")
            {
                arr = new short[ElementCount * 4];
                for (var i = 0; i < ElementCount * 4; i++)
                    arr[i] = (reader.ReadInt16());
            }
            else
            {
                throw new Exception("Signed index buffer not supported: " + type);
            }
        }

        return arr;
    }

    /// <summary>
    /// Byte length of the whole block: ElementCount times the per-type size. For example, 100 f3
    /// elements take 1200 bytes. Spelling matters: several formats match only without a semicolon,
    /// and f4x4_f32 matches only with one.
    /// </summary>
    public int GetTotalSize()
    {
        switch (type)
        {
            case "ui16":
            case "ui16;":
                return ElementCount * 2;
            case "ui32":
            case "ui32;":
                return ElementCount * 4;
            case "f2": 
            case "f2;":
                return ElementCount * 4;
            case "i4":
            case "i4;":
                return ElementCount * 8;
            case "f2_UNorm16_ColorSpace21":
                return ElementCount * 8;
            case "f3_SNorm16_ColorSpace21":
                return ElementCount * 8;
            case "f4_UNorm16_ColorSpace21":
                return ElementCount * 8;
            case "f4x4_f32;":
                return ElementCount * 8;
            case "f3":
                return ElementCount * 12;
            default:
                throw new Exception("Type not supported: " + type);
        }
    }

    /// <summary>
    /// Uses the same type table as GetTotalSize. For every listed type, GetTotalSize equals
    /// ElementCount times this value, so both switches must be changed together.
    /// </summary>
    public int GetElementSize()
    {
        switch (type)
        {
            case "ui16":
            case "ui16;":
                return 2;
            case "ui32":
            case "ui32;":
                return 4;
            case "f2":
            case "f2;":
                return 4;
            case "i4":
            case "i4;":
                return 8;
            case "f2_UNorm16_ColorSpace21":
                return 8;
            case "f3_SNorm16_ColorSpace21":
                return 8;
            case "f4_UNorm16_ColorSpace21":
                return 8;
            case "f4x4_f32;":
                return 8;
            case "f3":
                return 12;
            default:
                throw new Exception("Type not supported: " + type);
        }
    }

    /// <summary>
    /// Seeks to Offset, then delegates decoding to ReadInt32Values with this block's count and
    /// type.
    /// </summary>
    public int[] ReadInt32Array()
    {
        int[] arr;
        DataStream.Seek(Offset, SeekOrigin.Begin);

        using (var reader = new BinaryReader(DataStream, new UTF8Encoding(), true))
        {
            arr = ReadInt32Values(reader, ElementCount, type);
        }

        return arr;
    }

    /// <summary>
    /// Same as ReadInt32Array, but delegates to ReadUInt32Values.
    /// </summary>
    public uint[] ReadUInt32Array()
    {
        uint[] arr;
        DataStream.Seek(Offset, SeekOrigin.Begin);

        using (var reader = new BinaryReader(DataStream, new UTF8Encoding(), true))
        {
            arr = ReadUInt32Values(reader, ElementCount, type);
        }

        return arr;
    }


    /// <summary>
    /// Static, so it decodes from wherever the given reader is positioned. ui32 and ui16 yield size
    /// values. i4 yields size*2 to match its 8-byte element, so five i4 elements give ten ints; in
    /// that case the first array is replaced.
    /// </summary>
    public static int[] ReadInt32Values(BinaryReader reader, int size, string type)
    {
        var arr = new int[size];
        if (type == "i4" || type == "i4;")
        {
            arr = new int[size*2];
            for (var i = 0; i < size*2; i++)
                arr[i] = reader.ReadInt32();
        } 
        else if (type == "ui32" || type == "ui32;")
        {
            for (var i = 0; i < size; i++)
                arr[i] = reader.ReadInt32();
        }
        else if (type == "ui16" || type == "ui16;")
        {
            // Unsigned 16-bit reads, so values above 32767 stay positive, as in
            // ReadUInt32Values.
            for (var i = 0; i < size; i++)
                arr[i] = reader.ReadUInt16();
        }
        else
        {
            throw new Exception("Cannot read index buffer of type " + type);
        }
        return arr;
    }

    /// <summary>
    /// Unsigned counterpart of ReadInt32Values, with the same number of values per type. ui16
    /// values are widened to uint.
    /// </summary>
    public static uint[] ReadUInt32Values(BinaryReader reader, int size, string type)
    {
        var arr = new uint[size];
        if (type == "i4" || type == "i4;")
        {
            arr = new uint[size * 2];
            for (var i = 0; i < size * 2; i++)
                arr[i] = reader.ReadUInt32();
        }
        else if (type == "ui32" || type == "ui32;")
        {
            for (var i = 0; i < size; i++)
                arr[i] = reader.ReadUInt32();
        }
        else if (type == "ui16" || type == "ui16;")
        {
            for (var i = 0; i < size; i++)
                arr[i] = reader.ReadUInt16();
        }
        else
        {
            throw new Exception("Cannot read index buffer of type " + type);
        }
        return arr;
    }

    /// <summary>
    /// Decodes ElementCount vectors. bitsPerNormal selects the packed precision of the SNorm16
    /// format, and transform is applied only to that format.
    /// </summary>
    public Vector32[] ReadVectors(int bitsPerNormal, Matrix4 transform)
    {
        Vector32[] arr;
        DataStream.Seek(Offset, SeekOrigin.Begin);

        using (var reader = new BinaryReader(DataStream, new UTF8Encoding(), true))
        {
            arr = ReadVectors(reader, ElementCount, bitsPerNormal, transform);
        }

        return arr;
    }

    private Vector32[] ReadVectors(BinaryReader reader, int count, int bitsPerNormal, Matrix4 transform)
    {
        // reader.BaseStream is DataStream when called from the public overload, so this repeats
        // that seek.
        reader.BaseStream.Seek(Offset, SeekOrigin.Begin);

        Vector32[] arr = new Vector32[count];

        // f3 elements are three raw floats and are returned untransformed.
        if (type == "f3")
        {
            for (var j = 0; j < count; j++)
            {
                arr[j] = new Vector32(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            }
        }
        else if (type == "f3_SNorm16_ColorSpace21")
        {
            // Divisor that brings packed values into range: 262143 is 2^18-1 for 19 bits, 65535 is
            // 2^16-1 for 17 bits, and 32767 is used otherwise.
            int max = bitsPerNormal == 19 ? 262143 : bitsPerNormal == 17 ? 65535 : Int16.MaxValue;

            float scale = 1f / max;

            for (var j = 0; j < count; j++)
            {
                var x = reader.ReadInt16();
                var y = reader.ReadInt16();
                var z = reader.ReadInt16();
                var w = reader.ReadInt16();

                // For 19 bits, each 16-bit component is shifted left by 3 and gets three low bits
                // from scattered bits of w. For example, x = 1 and w = 6 give 8 | 3 = 11 before
                // scaling.
                if (bitsPerNormal == 19)
                {
                    arr[j] = new Vector32(
                        (x << 3) | ((w >> 1) & 0x07),
                        (y << 3) | ((w >> 8) & 0x06) | (w & 0x01),
                        (z << 3) | ((w >> 13) & 0x04) | ((w >> 7) & 0x03)
                    ) * scale;
                }
                else if (bitsPerNormal == 17)
                {
                    // For 17 bits, one extra low bit per axis comes from bits 0, 7 and 15 of w.
                    arr[j] = new Vector32(
                        (x << 1) | (w & 0x01),
                        (y << 1) | ((w >> 7) & 0x01),
                        (z << 1) | ((w >> 15) & 0x01)
                    ) * scale;
                } else
                {
                    // Plain 16-bit values are scaled directly, so 32767 maps to 1.
                    arr[j] = new Vector32(x, y, z) * scale;
                }
                
                arr[j] = transform.TransformPoint(arr[j]);
            }
        }
        else
        {
            throw new Exception("ReadVectors not supported: " + type);
        }


        return arr;
    }


    /// <summary>
    /// Reads ElementCount pairs of floats without checking type, so the block must hold two floats
    /// per element.
    /// </summary>
    public FaceAttribute[] ReadVector2Array()
    {
        FaceAttribute[] arr = new FaceAttribute[ElementCount];

        DataStream.Seek(Offset, SeekOrigin.Begin);

        using (var reader = new BinaryReader(DataStream, new UTF8Encoding(), true))
        {
            for (var j = 0; j < ElementCount; j++)
            {
                arr[j] = new FaceAttribute(reader.ReadSingle(), reader.ReadSingle());
            }
        }
        return arr;
    }

    /// <summary>
    /// Disposes the stream and clears the field, so a second Close does nothing. Other blocks that
    /// share the stream still hold the disposed instance.
    /// </summary>
    public void Close()
    {
        DataStream?.Dispose();
        DataStream = null;
    }

    /// <summary>
    /// Same as Close.
    /// </summary>
    public void Release()
    {
        Close();
    }
}
