/*
 * Describes a block of typed binary data inside one of several files, built from an XML element
 * that gives the block's format, location and element count. It reads that block back as raw
 * bytes, as 16- or 32-bit integer arrays, or as decoded 3D vectors. Each reader opens the file,
 * seeks to Offset, checks Format against the formats it supports and throws on any other. A
 * missing file is rethrown as MissingDataFileException.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Linq;

internal sealed partial class BinaryDataReference
{
    /// <summary>
    /// File chosen from the file list passed to FromXml.
    /// </summary>
    public string FilePath;
    /// <summary>
    /// Byte offset from the start of the file.
    /// </summary>
    public int Offset;
    /// <summary>
    /// Number of elements, not bytes; GetByteSize turns it into a byte count per format.
    /// </summary>
    public int Count;
    public string Format;

    /// <summary>
    /// Returns null when the parent has no child of that name, so an absent block is not an error.
    /// The location attribute is either a bare offset into files[0] or "index:offset": "2:1024"
    /// gives files[2] at byte 1024, and "512" gives files[0] at byte 512.
    /// </summary>
    public static BinaryDataReference FromXml(List<string> files, XElement parent, string elementName, string expectedFormat)
    {
        XElement element = parent.Element(elementName);
        if (element == null)
        {
            return null;
        }
        string format = element.Attribute(StringTable.uzz(319342782)).Value;
        // A null expectedFormat accepts any format.
        if (expectedFormat != null && format != expectedFormat)
        {
            throw new Exception(StringTable.uzz(319342765) + elementName + StringTable.uzz(319342732) + format + StringTable.uzz(319342839) + expectedFormat);
        }
        string location = element.Attribute(StringTable.uzz(319342825)).Value;
        int separator = location.IndexOf(':');
        return new BinaryDataReference
        {
            FilePath = separator < 0 ? files[0] : files[int.Parse(location.Substring(0, separator))],
            Offset = separator < 0 ? int.Parse(location) : int.Parse(location.Substring(separator + 1)),
            Format = format,
            Count = int.Parse(element.Attribute(StringTable.uzz(319342804)).Value)
        };
    }

    /// <summary>
    /// Reads GetByteSize() bytes from Offset into a new array of exactly that length; a format
    /// GetByteSize does not know throws before any read.
    /// </summary>
    public byte[] ReadBytes()
    {
        try
        {
            using (FileStream stream = File.OpenRead(this.FilePath))
            {
                stream.Seek(this.Offset, SeekOrigin.Begin);
                byte[] buffer = new byte[this.GetByteSize()];
                stream.Read(buffer, 0, buffer.Length);
                return buffer;
            }
        }
        catch (FileNotFoundException ex)
        {
            // Only a missing file is wrapped, with the original kept as the inner exception; other
            // I/O errors pass through unchanged.
            throw new BinaryDataReference.MissingDataFileException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Reuses the caller's buffer when it already holds GetByteSize() bytes. Only the first
    /// GetByteSize() bytes are written, so the caller must use that size rather than buffer.Length.
    /// </summary>
    public void ReadBytesInto(ref byte[] buffer)
    {
        try
        {
            using (FileStream fileStream = File.OpenRead(this.FilePath))
            {
                fileStream.Seek(this.Offset, SeekOrigin.Begin);
                if (buffer == null || buffer.Length < this.GetByteSize())
                {
                    // Grows with a third of headroom and a floor of 20000 bytes so later blocks of
                    // similar size can reuse the same buffer: a 30000-byte block gets a 40000-byte
                    // buffer, and a 900-byte block with a null buffer gets 20000.
                    buffer = new byte[Math.Max(20000, this.GetByteSize() * 4 / 3)];
                }
                fileStream.Read(buffer, 0, this.GetByteSize());
            }
        }
        catch (FileNotFoundException ex)
        {
            throw new BinaryDataReference.MissingDataFileException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Accepts only the format that GetByteSize sizes at two bytes per element, reading Count
    /// unsigned 16-bit values.
    /// </summary>
    public ushort[] ReadUInt16Array()
    {
        ushort[] values = new ushort[this.Count];
        try
        {
            using (FileStream stream = File.OpenRead(this.FilePath))
            {
                stream.Seek(this.Offset, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(stream))
                {
                    if (this.Format == StringTable.uzz(319343405))
                    {
                        for (int i = 0; i < this.Count; i++)
                        {
                            values[i] = binaryReader.ReadUInt16();
                        }
                    }
                    else
                    {
                        throw new Exception(StringTable.uzz(319342904) + this.Format);
                    }
                }
            }
        }
        catch (FileNotFoundException ex)
        {
            throw new BinaryDataReference.MissingDataFileException(ex.Message, ex);
        }
        return values;
    }

    /// <summary>
    /// One format yields Count signed 16-bit values. Two others yield four shorts per element,
    /// Count*4 values in all, which matches the 8 bytes per element that GetByteSize gives one of
    /// them.
    /// </summary>
    public short[] ReadInt16Array()
    {
        try
        {
            using (FileStream stream = File.OpenRead(this.FilePath))
            {
                stream.Seek(this.Offset, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(stream))
                {
                    if (this.Format == StringTable.uzz(319342786))
                    {
                        short[] values = new short[this.Count];
                        for (int i = 0; i < this.Count; i++)
                        {
                            values[i] = binaryReader.ReadInt16();
                        }
                        return values;
                    }
                    if (this.Format == StringTable.uzz(319342860) || this.Format == StringTable.uzz(319342969))
                    {
                        short[] array = new short[this.Count * 4];
                        for (int j = 0; j < this.Count * 4; j++)
                        {
                            array[j] = binaryReader.ReadInt16();
                        }
                        return array;
                    }
                    throw new Exception(StringTable.uzz(319342949) + this.Format);
                }
            }
        }
        catch (FileNotFoundException ex)
        {
            throw new BinaryDataReference.MissingDataFileException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Bytes per element by format: 8 for two formats, 2 for the one read as unsigned 16-bit
    /// values, and 4 for the one ReadIntArray reads as 32-bit. For example, Count 100 in the 2-byte
    /// format gives 200.
    /// </summary>
    public int GetByteSize()
    {
        string format = this.Format;
        if (format == StringTable.uzz(319342969))
        {
            return this.Count * 8;
        }
        if (format == StringTable.uzz(319343011))
        {
            return this.Count * 8;
        }
        if (format == StringTable.uzz(319343405))
        {
            return this.Count * 2;
        }
        if (format == StringTable.uzz(319342596))
        {
            return this.Count * 4;
        }
        throw new Exception(StringTable.uzz(319343096) + this.Format);
    }

    /// <summary>
    /// Delegates decoding to ReadIntArray with the stream positioned at Offset.
    /// </summary>
    public int[] ReadInt32Array()
    {
        try
        {
            using (FileStream stream = File.OpenRead(this.FilePath))
            {
                stream.Seek(this.Offset, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(stream))
                {
                    return BinaryDataReference.ReadIntArray(binaryReader, this.Count, this.Format);
                }
            }
        }
        catch (FileNotFoundException ex)
        {
            throw new BinaryDataReference.MissingDataFileException(ex.Message, ex);
        }
    }

    /// <summary>
    /// Widens every supported element type to int. The two 32-bit formats are read as they are, the
    /// signed 16-bit format sign-extends and the unsigned one zero-extends, so bytes FF FF become
    /// -1 and 65535 respectively. Reads from the reader's current position.
    /// </summary>
    public static int[] ReadIntArray(BinaryReader reader, int count, string format)
    {
        int[] array = new int[count];
        if (format == StringTable.uzz(319343030) || format == StringTable.uzz(319342596))
        {
            for (int i = 0; i < count; i++)
            {
                array[i] = reader.ReadInt32();
            }
        }
        else if (format == StringTable.uzz(319342786))
        {
            for (int j = 0; j < count; j++)
            {
                array[j] = reader.ReadInt16();
            }
        }
        else if (format == StringTable.uzz(319343405))
        {
            for (int k = 0; k < count; k++)
            {
                array[k] = reader.ReadUInt16();
            }
        }
        else
        {
            throw new Exception(StringTable.uzz(319343063) + format);
        }
        return array;
    }

    /// <summary>
    /// precisionBits selects how the packed-short format is decoded; converter maps each decoded
    /// point of that format.
    /// </summary>
    public Vector32[] ReadVectors(int precisionBits, Matrix4 converter)
    {
        try
        {
            using (FileStream fileStream = File.OpenRead(this.FilePath))
            {
                fileStream.Seek(this.Offset, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(fileStream))
                {
                    return this.ReadVectorsCore(reader, this.Count, precisionBits, converter);
                }
            }
        }
        catch (FileNotFoundException ex)
        {
            throw new BinaryDataReference.MissingDataFileException(ex.Message, ex);
        }
    }

    private Vector32[] ReadVectorsCore(BinaryReader reader, int count, int precisionBits, Matrix4 converter)
    {
        // Seeks to Offset from the start of the stream itself, so the result does not depend on
        // where the reader was positioned.
        reader.BaseStream.Seek(this.Offset, SeekOrigin.Begin);
        Vector32[] array = new Vector32[count];
        // This format stores three 32-bit floats per vector, used unscaled and not passed through
        // converter.
        if (this.Format == StringTable.uzz(319342991))
        {
            for (int i = 0; i < count; i++)
            {
                array[i] = new Vector32(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            }
        }
        else if (this.Format == StringTable.uzz(319342969))
        {
            // The divisor is the largest magnitude for the chosen width: 2^18-1 for 19 bits,
            // 2^16-1 for 17 and 2^15-1 otherwise, so decoded coordinates land near [-1, 1]. Any
            // precisionBits other than 19 or 17 falls back to plain 16-bit decoding.
            int num = (precisionBits == 19) ? 262143 : ((precisionBits == 17) ? 65535 : 32767);
            float num2 = 1f / num;
            for (int j = 0; j < count; j++)
            {
                int x = reader.ReadInt16();
                int y = reader.ReadInt16();
                int z = reader.ReadInt16();
                // The fourth short carries the extra low-order bits for all three axes.
                int extra = reader.ReadInt16();
                if (precisionBits == 19)
                {
                    // Each axis is shifted left three bits and gains three bits from extra: x
                    // takes extra bits 1-3, y takes bits 9-10 plus bit 0, and z takes bit 15 plus
                    // bits 7-8. For example, x 1 with extra 14 gives 8 | 7 = 15, then 15/262143.
                    array[j] = new Vector32(x << 3 | extra >> 1 & 7, y << 3 | extra >> 8 & 6 | (extra & 1), z << 3 | extra >> 13 & 4 | extra >> 7 & 3) * num2;
                }
                else if (precisionBits == 17)
                {
                    // Each axis gains one low bit, x from extra bit 0, y from bit 7 and z from bit
                    // 15, before scaling by 1/65535.
                    array[j] = new Vector32(x << 1 | extra & 1, y << 1 | extra >> 7 & 1, z << 1 | extra >> 15 & 1) * num2;
                }
                else
                {
                    array[j] = new Vector32(x, y, z) * num2;
                }
                // Applied after scaling, so converter works on the normalized coordinates.
                array[j] = converter.TransformPoint(array[j]);
            }
        }
        else
        {
            throw new Exception(StringTable.uzz(319342114) + this.Format);
        }
        return array;
    }
}
