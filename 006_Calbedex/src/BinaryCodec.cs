/*
 * Reads blocks of vertex data from files or gzip buffers and repacks them per vertex. A block
 * starts with a 4-byte vertex count. Three planes of 16-bit values follow, holding all first
 * components, then all second, then all third, and after them up to three planes of one byte per
 * vertex. DecompressFile or DecompressBuffer fills a reusable byte array sized by
 * ComputeBufferSize. InterleaveChannels or ParseChunks then reads that array and writes per-vertex
 * output into a second array passed by ref. Both ref arrays are replaced only when too small, so
 * callers should keep the returned reference.
 */
using System;
using System.IO;
using System.IO.Compression;

internal static class BinaryCodec
{
    /// <summary>
    /// Vertex count that ComputeBufferSize reserves room for in every plane.
    /// </summary>
    public static readonly int BlockStride = 65536;
    public static readonly int ShortBytes = 2;
    public static readonly int ChannelCount = 3;
    public static readonly int ByteBytes = 1;
    public static readonly int ComponentCount = 3;
    public static readonly int HeaderBytes = 4;

    public static int ComputeBufferSize()
    {
        // With the values above: 4 + 65536 * (2*3 + 1*3) = 4 + 589824 = 589828 bytes, room for the
        // header, three short planes and three byte planes.
        return HeaderBytes + BlockStride * (ShortBytes * ChannelCount + ByteBytes * ComponentCount);
    }

    public static string BuildFileName(ModelElement element)
    {
        // The pieces are joined with no separator: model id, element index, a fixed string,
        // element name and a fixed ending. DecompressFile builds its path from the same resource
        // strings.
        string[] parts = new string[5];
        parts[0] = element.GetModel().GetId();
        parts[1] = element.GetIndex().ToString();
        parts[2] = ResourceStringTable.GetString(1402984564);
        parts[3] = element.GetName();
        parts[4] = ResourceStringTable.GetString(1402983238);
        return string.Concat(parts);
    }

    public static string ResolveFilePath(ModelElement element, string folder)
    {
        // With no folder the caller gets null, not a name relative to the working directory.
        if (folder == null)
            return null;

        // Only the file name goes through MakeSafe; the folder is combined as given.
        return Path.Combine(folder, FileNameHelper.MakeSafe(BuildFileName(element)));
    }

    public static int DecompressFile(string modelPath, int index, string separator, ref byte[] data, bool unzip)
    {
        int size = ComputeBufferSize();

        // The caller's array is reused when large enough; otherwise a new one replaces it through
        // the ref parameter.
        if (data.Length < size)
            data = new byte[size];

        // A MemoryStream over an existing array has fixed capacity, so content longer than the
        // array makes CopyTo throw instead of growing the stream.
        using (MemoryStream ms = new MemoryStream(data))
        using (FileStream file = new FileStream(modelPath + ResourceStringTable.GetString(1402984564) + index.ToString() + ResourceStringTable.GetString(1402984564) + separator + (unzip ? ResourceStringTable.GetString(1402983238) : ResourceStringTable.GetString(1402983242)), FileMode.Open))
        {
            // The flag chooses both the file ending and whether the bytes pass through GZipStream;
            // plain files are copied as they are.
            if (unzip)
            {
                using (var zipMs = new GZipStream(file, CompressionMode.Decompress))
                {
                    zipMs.CopyTo(ms);
                }
            }
            else
            {
                file.CopyTo(ms);
            }
        }
        // Returns the size from ComputeBufferSize, not the number of bytes copied; bytes past the
        // end of the file keep whatever the array already held.
        return size;
    }

    public static int DecompressBuffer(byte[] buffer, int length, ref byte[] data)
    {
        int size = ComputeBufferSize();

        if (data.Length < size)
            data = new byte[size];

        using (MemoryStream dataMs = new MemoryStream(data))
        using (MemoryStream compressedMs = new MemoryStream(buffer, 0, length))
        using (var zipMs = new GZipStream(compressedMs, CompressionMode.Decompress))
        {
            zipMs.CopyTo(dataMs);
            // Unlike DecompressFile, this reports the real decompressed length, taken from the
            // stream position after copying.
            size = (int)dataMs.Position;
        }
        return size;
    }

    public static int InterleaveChannels(byte[] buffer, ref byte[] vertexBuffer, int colorChannels)
    {
        using (MemoryStream ms = new MemoryStream(buffer))
        {
            ms.Seek(0, SeekOrigin.Begin);

            byte[] countBuffer = new byte[4];
            ms.Read(countBuffer, 0, 4);
            int count = BitConverter.ToInt32(countBuffer, 0);
            // Eight output bytes per vertex: three 16-bit components followed by one 16-bit
            // colour.
            int size = count * 8;

            if (vertexBuffer.Length < size)
                vertexBuffer = new byte[size];

            byte[] output = vertexBuffer;
            byte[] byteBuffer = new byte[1];
            byte[] shortBuffer = new byte[2];
            // Each short plane spans count*2 bytes. For count = 100 the planes start at 4, 204 and
            // 404, and the colour planes at 604, 704 and 804.
            int channelStride = count * 2;
            int colorOffset = HeaderBytes + channelStride * ChannelCount;

            using (MemoryStream vertexMs = new MemoryStream(output))
            {
                vertexMs.Seek(0, SeekOrigin.Begin);
                for (int i = 0; i < count; ++i)
                {
                    // The input is seeked before every read because consecutive values come from
                    // different planes.
                    ms.Seek(HeaderBytes + i * ShortBytes, SeekOrigin.Begin);
                    ms.Read(shortBuffer, 0, ShortBytes);
                    vertexMs.Write(shortBuffer, 0, ShortBytes);
                    ms.Seek(HeaderBytes + i * ShortBytes + channelStride, SeekOrigin.Begin);
                    ms.Read(shortBuffer, 0, ShortBytes);
                    vertexMs.Write(shortBuffer, 0, ShortBytes);
                    ms.Seek(HeaderBytes + i * ShortBytes + channelStride * 2, SeekOrigin.Begin);
                    ms.Read(shortBuffer, 0, ShortBytes);
                    vertexMs.Write(shortBuffer, 0, ShortBytes);

                    ushort color = 0;
                    // Three channels are packed into 5-6-5 bits: the top 5 bits of the first byte
                    // go to bits 11-15, the top 6 of the second to bits 5-10 and the top 5 of the
                    // third to bits 0-4. For 255, 128, 64 that gives 0xF800 + 0x0400 + 0x0008 =
                    // 0xFC08.
                    if (colorChannels == 3)
                    {
                        ms.Seek(colorOffset + i, SeekOrigin.Begin);
                        ms.Read(byteBuffer, 0, ByteBytes);
                        color += (ushort)((byteBuffer[0] & 248) << 8);
                        ms.Seek(colorOffset + count * ByteBytes + i, SeekOrigin.Begin);
                        ms.Read(byteBuffer, 0, ByteBytes);
                        color += (ushort)((byteBuffer[0] & 252) << 3);
                        ms.Seek(colorOffset + count * ByteBytes * 2 + i, SeekOrigin.Begin);
                        ms.Read(byteBuffer, 0, ByteBytes);
                        color += (ushort)((byteBuffer[0] & 248) >> 3);
                    }
                    else if (colorChannels == 1)
                    {
                        ms.Seek(colorOffset + i, SeekOrigin.Begin);
                        ms.Read(byteBuffer, 0, ByteBytes);
                        // A single channel is stored unchanged in the low byte; any other channel
                        // count leaves the colour at zero.
                        color += byteBuffer[0];
                    }
                    // The low byte is written first, so 0xFC08 is written as 08 FC.
                    vertexMs.WriteByte((byte)(color & 255));
                    vertexMs.WriteByte((byte)(color >> 8));
                }
            }

            return size;
        }
    }

    public static ChunkInfo ParseChunks(byte[] buffer, ref byte[] targetBuffer, int colorChannels)
    {
        using (MemoryStream ms = new MemoryStream(buffer))
        {
            ms.Seek(0, SeekOrigin.Begin);

            byte[] countBuffer = new byte[4];
            ms.Read(countBuffer, 0, 4);
            int count = BitConverter.ToInt32(countBuffer, 0);
            // Output holds all positions first, at 6 bytes per vertex, then all colour bytes. For
            // count = 2 and 3 channels that is 12 + 6 = 18 bytes.
            int size = count * 6 + count * colorChannels;

            if (targetBuffer.Length < size)
                targetBuffer = new byte[size];

            byte[] byteBuffer = new byte[1];
            byte[] shortBuffer = new byte[2];
            int channelStride = count * 2;
            int colorOffset = HeaderBytes + channelStride * ChannelCount;

            using (MemoryStream targetMs = new MemoryStream(targetBuffer))
            {
                targetMs.Seek(0, SeekOrigin.Begin);
                for (int i = 0; i < count; ++i)
                {
                    // The position is reset for each vertex because the colour writes below leave
                    // the stream inside the colour region.
                    targetMs.Seek(i * 6, SeekOrigin.Begin);
                    ms.Seek(HeaderBytes + i * ShortBytes, SeekOrigin.Begin);
                    ms.Read(shortBuffer, 0, ShortBytes);
                    targetMs.Write(shortBuffer, 0, ShortBytes);
                    ms.Seek(HeaderBytes + i * ShortBytes + channelStride, SeekOrigin.Begin);
                    ms.Read(shortBuffer, 0, ShortBytes);
                    targetMs.Write(shortBuffer, 0, ShortBytes);
                    ms.Seek(HeaderBytes + i * ShortBytes + channelStride * 2, SeekOrigin.Begin);
                    ms.Read(shortBuffer, 0, ShortBytes);
                    targetMs.Write(shortBuffer, 0, ShortBytes);

                    // Colour bytes of vertex i start at count*6 + i*colorChannels, for example 12
                    // + 3 = 15 for the second of two vertices. Channel counts other than 1 or 3
                    // seek here but write nothing.
                    if (colorChannels > 0)
                        targetMs.Seek(count * 6 + i * colorChannels, SeekOrigin.Begin);

                    // Channels are copied raw here, not packed as in InterleaveChannels.
                    if (colorChannels == 3)
                    {
                        ms.Seek(colorOffset + i, SeekOrigin.Begin);
                        ms.Read(byteBuffer, 0, 1);
                        targetMs.WriteByte(byteBuffer[0]);
                        ms.Seek(colorOffset + count + i, SeekOrigin.Begin);
                        ms.Read(byteBuffer, 0, 1);
                        targetMs.WriteByte(byteBuffer[0]);
                        ms.Seek(colorOffset + count * 2 + i, SeekOrigin.Begin);
                        ms.Read(byteBuffer, 0, 1);
                        targetMs.WriteByte(byteBuffer[0]);
                    }
                    else if (colorChannels == 1)
                    {
                        ms.Seek(colorOffset + i, SeekOrigin.Begin);
                        ms.Read(byteBuffer, 0, ByteBytes);
                        targetMs.WriteByte(byteBuffer[0]);
                    }
                }
            }

            // Count receives the number of bytes written and depth receives the vertex count.
            ChunkInfo info = new ChunkInfo();
            info.SetCount(size);
            info.SetDepth(count);
            return info;
        }
    }

    /// <summary>
    /// Result of ParseChunks: total output bytes and number of vertices.
    /// </summary>
    public sealed class ChunkInfo
    {
        private int count;
        private int depth;

        public int GetCount()
        {
            return count;
        }

        public void SetCount(int value)
        {
            count = value;
        }

        public int GetDepth()
        {
            return depth;
        }

        public void SetDepth(int value)
        {
            depth = value;
        }
    }

    /// <summary>
    /// InterleaveChannels matches this signature; ParseChunks does not, since it returns ChunkInfo.
    /// </summary>
    public delegate int ChunkProcessor(byte[] buffer, ref byte[] targetBuffer, int colorChannels);
}
