/*
 * Reads point tiles and rearranges their layout. Each tile is a 4-byte point count read with
 * BitConverter, then three planes of 16-bit samples, then one byte plane per color channel.
 * ReadCompressedFile and DecompressBytes fill a reusable buffer sized by ComputeBufferSize, either
 * inflating gzip data or copying raw bytes. Pack16BitPixels or UnpackPixelPlanes then turn that
 * planar data into interleaved per-point output in a second caller-owned buffer. Both converters
 * check the count with CheckPointCount before sizing their output, and they replace the ref buffer
 * only when it is too small, so callers can reuse buffers across tiles.
 */
using Autodesk.Navisworks.Api;
using System;
using System.Collections.Generic;
using System.Linq;

internal static class TileCodec
{
    public static readonly int BlockSize = 65536;
    public static readonly int SampleSize = sizeof(ushort);
    public static readonly int ChannelCount = 3;
    public static readonly int ByteLength = sizeof(byte);
    public static readonly int ComponentCount = 3;
    public static readonly int HeaderLength = 4;
    public static int ComputeBufferSize()
    {
        // Capacity for a full block is the 4-byte header plus 65536 points, each with three 2-byte
        // samples and three 1-byte color values: 4 + 65536 × 9 = 589828 bytes.
        return HeaderLength + BlockSize * (SampleSize * ChannelCount + ByteLength * ComponentCount);
    }

    /// <summary>
    /// Rejects a negative count and a positive count whose three sample planes don't fit after the
    /// header. It also rejects a count whose output size would exceed int.MaxValue, so the callers'
    /// int size products cannot overflow. A count of zero passes. The arithmetic is done in long.
    /// </summary>
    private static void CheckPointCount(int pointCount, int dataLength, long outputBytesPerPoint)
    {
        if (pointCount < 0
            || (pointCount > 0 && (long)pointCount * SampleSize * ChannelCount > (long)dataLength - HeaderLength)
            || (long)pointCount * outputBytesPerPoint > int.MaxValue)
            throw new System.IO.InvalidDataException("Invalid point count in tile data.");
    }

    public static string BuildFileName(ResourceKey key)
    {
        // Joins four values taken from the key, puts "_" before the last one, and adds a ".zip"
        // extension.
        var parts = new String[] { key.dki().gqg(), key.dkc().ToString(), "_", key.dka(), ".zip" };
        return string.Concat(parts);
    }

    public static string GetFilePath(ResourceKey key, string folder)
    {
        // A null folder yields null; otherwise the built name is passed through
        // FileNameFormatter.csc before being joined to the folder.
        return folder != null ? System.IO.Path.Combine(folder, FileNameFormatter.csc(TileCodec.BuildFileName(key))) : null;
    }

    public static int ReadCompressedFile(string basePath, int index, string suffix, ref byte[] buffer, bool compressed)
    {
        // A buffer longer than the capacity is kept as is, so callers must keep the reference
        // handed back through ref.
        int size = ComputeBufferSize();
        if(buffer.Length < size)
            buffer = new byte[size];

        // This MemoryStream wraps the existing array and cannot grow, so content longer than the
        // buffer makes the copy throw instead of reallocating.
        using(System.IO.MemoryStream output = new System.IO.MemoryStream(buffer))
        {
            // Opens basePath_index_suffix, with .zip for gzip content and .bin for raw bytes.
            using(System.IO.FileStream file = new System.IO.FileStream(basePath + "_" + index.ToString() + "_" + suffix + (compressed ? ".zip" : ".bin"), System.IO.FileMode.Open))
            {
                if (compressed)
                {
                    using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(file, System.IO.Compression.CompressionMode.Decompress))
                    {
                        gzip.CopyTo(output);
                    }
                }
                else
                    file.CopyTo(output);
            }
        }
        // Returns the computed capacity, not the number of bytes read; past the end of a shorter
        // file, the buffer keeps its earlier contents.
        return size;
    }                

    public static int DecompressBytes(byte[] data, int length, ref byte[] buffer)
    {
        int size = ComputeBufferSize();
        if (buffer.Length < size)
            buffer = new byte[size];

        using (System.IO.MemoryStream output = new System.IO.MemoryStream(buffer))
        {
            using (System.IO.MemoryStream input = new System.IO.MemoryStream(data, 0, length))
            {
                using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(input, System.IO.Compression.CompressionMode.Decompress))
                {
                    gzip.CopyTo(output);
                    // After the copy, Position is the decompressed length, so this method returns
                    // the bytes actually written.
                    size = (int)output.Position;
                }
            }
        }

        return size;
    }

    public static int Pack16BitPixels (byte[] data, ref byte[] buffer, int channels)
    {
        using (System.IO.MemoryStream input = new System.IO.MemoryStream(data))
        {
            input.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] header = new byte[sizeof(Int32)];
            input.Read(header, 0, sizeof(Int32));
            int pointCount = BitConverter.ToInt32(header, 0);
            // Each point produces 8 output bytes: its three samples followed by one 16-bit color
            // value.
            CheckPointCount(pointCount, data.Length, SampleSize * ChannelCount + SampleSize);
            int size = pointCount * (SampleSize * ChannelCount + SampleSize);
            if (buffer.Length < size)
                buffer = new byte[size];

            byte[] oneByte = new byte[sizeof(byte)];
            byte[] sample = new byte[SampleSize];
            int planeSize = pointCount * SampleSize;
            // Color planes start after the header and the three sample planes, with one byte per
            // point in each plane.
            int colorOffset = HeaderLength + planeSize * ChannelCount;

            using (System.IO.MemoryStream output = new System.IO.MemoryStream(buffer))
            {
                output.Seek(0, System.IO.SeekOrigin.Begin);
                for (int i = 0; i < pointCount; i++)
                {
                    // Sample i of the first plane is at header + 2i; the second and third planes
                    // add planeSize and 2·planeSize.
                    input.Seek(HeaderLength + i * SampleSize, System.IO.SeekOrigin.Begin);
                    input.Read(sample, 0, SampleSize);
                    output.Write(sample, 0, SampleSize);
                    input.Seek(HeaderLength + i * SampleSize + planeSize, System.IO.SeekOrigin.Begin);
                    input.Read(sample, 0, SampleSize);
                    output.Write(sample, 0, SampleSize);
                    input.Seek(HeaderLength + i * SampleSize + planeSize * 2, System.IO.SeekOrigin.Begin);
                    input.Read(sample, 0, SampleSize);
                    output.Write(sample, 0, SampleSize);
                    ushort color = 0;
                    // With three channels, the code keeps the top 5, 6 and 5 bits of the three
                    // bytes in a 565 layout; for example, 0xFF, 0x80, 0x10 give 0xF800 + 0x0400 +
                    // 0x0002 = 0xFC02. With one channel, the byte is stored unchanged. Any other
                    // channel count leaves the value at 0.
                    if (channels == 3)
                    {
                        input.Seek(colorOffset + i, System.IO.SeekOrigin.Begin);
                        input.Read(oneByte, 0, ByteLength);
                        color += (ushort)((oneByte[0] & (ushort)0b11111000) << 8);
                        input.Seek(colorOffset + pointCount * ByteLength + i, System.IO.SeekOrigin.Begin);
                        input.Read(oneByte, 0, ByteLength);
                        color += (ushort)((oneByte[0] & (ushort)0b11111100) << 3);
                        input.Seek(colorOffset + pointCount * ByteLength * 2 + i, System.IO.SeekOrigin.Begin);
                        input.Read(oneByte, 0, ByteLength);
                        color += (ushort)((oneByte[0] & (ushort)0b11111000) >> 3);
                    }
                    else if(channels == 1)
                    {
                        input.Seek(colorOffset + i, System.IO.SeekOrigin.Begin);
                        input.Read(oneByte, 0, ByteLength);
                        color += oneByte[0];
                    }
                    // The low byte is written first, so 0xFC02 is stored as 02 FC.
                    output.WriteByte((byte)(color & 0xff));
                    output.WriteByte((byte)((color >> 8) & 0xff));
                }
            }

            return size;
        }
    }

    public static TileHeader UnpackPixelPlanes (byte[] data, ref byte[] buffer, int channels)
    {
        using (System.IO.MemoryStream input = new System.IO.MemoryStream(data))
        {
            input.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] header = new byte[sizeof(Int32)];
            input.Read(header, 0, sizeof(Int32));
            int pointCount = BitConverter.ToInt32(header, 0);
            CheckPointCount(pointCount, data.Length, sizeof(ushort) * 3 + (long)channels);


            // The output has two regions: first the 6-byte sample triples of every point, then
            // channels bytes of color per point. For example, 2 points with 3 channels need 18
            // bytes: triples fill bytes 0–11 and colors fill 12–17.
            int size = pointCount * (sizeof(ushort) * 3 + channels);
            if (buffer.Length < size)
                buffer = new byte[size];

            byte[] oneByte = new byte[sizeof(byte)];
            byte[] sample = new byte[sizeof(ushort)];
            int planeSize = pointCount * sizeof(ushort);

            int colorOffset = HeaderLength + planeSize * ChannelCount;

            using (System.IO.MemoryStream output = new System.IO.MemoryStream(buffer))
            {
                output.Seek(0, System.IO.SeekOrigin.Begin);

                for (int i = 0; i < pointCount; i++)
                {
                    // The output is re-seeked for each point because each iteration writes into
                    // both regions; the triple for point i starts at 6i.
                    output.Seek(i * sizeof(ushort) * 3, System.IO.SeekOrigin.Begin);

                    input.Seek(HeaderLength + i * sizeof(UInt16), System.IO.SeekOrigin.Begin);
                    input.Read(sample, 0, sizeof(ushort));
                    output.Write(sample, 0, sizeof(ushort));
                    input.Seek(HeaderLength + i * sizeof(UInt16) + planeSize, System.IO.SeekOrigin.Begin);
                    input.Read(sample, 0, sizeof(ushort));
                    output.Write(sample, 0, sizeof(ushort));
                    input.Seek(HeaderLength + i * sizeof(UInt16) + planeSize * 2, System.IO.SeekOrigin.Begin);
                    input.Read(sample, 0, sizeof(ushort));
                    output.Write(sample, 0, sizeof(ushort));

                    if (channels > 0)
                        output.Seek(pointCount * sizeof(ushort) * 3 + i * channels, System.IO.SeekOrigin.Begin);

                    if (channels == 3)
                    {
                        input.Seek(colorOffset + i, System.IO.SeekOrigin.Begin);
                        input.Read(oneByte, 0, 1);
                        output.WriteByte(oneByte[0]);
                        input.Seek(colorOffset + pointCount + i, System.IO.SeekOrigin.Begin);
                        input.Read(oneByte, 0, 1);
                        output.WriteByte(oneByte[0]);
                        input.Seek(colorOffset + pointCount * 2 + i, System.IO.SeekOrigin.Begin);
                        input.Read(oneByte, 0, 1);
                        output.WriteByte(oneByte[0]);
                    }
                    else if (channels == 1)
                    {
                        input.Seek(colorOffset + i, System.IO.SeekOrigin.Begin);
                        input.Read(oneByte, 0, ByteLength);
                        output.WriteByte(oneByte[0]);
                    }
                }
            }

            // Width holds the total output byte count and Height holds the point count.
            TileHeader result = new TileHeader();
            result.SetWidth(size);
            result.SetHeight(pointCount);
            return result;
        }
    }

    /// <summary>
    /// Simple holder for the two values set by UnpackPixelPlanes.
    /// </summary>
    public sealed class TileHeader
    {
        private int width;
        private int height;

        public int GetWidth()
        {
            return this.width;
        }

        public void SetWidth(int value)
        {
            this.width = value;
        }

        public int GetHeight()
        {
            return this.height;
        }

        public void SetHeight(int value)
        {
             this.height = value;
        }
    }

    /// <summary>
    /// Pack16BitPixels matches this signature; DecompressBytes and UnpackPixelPlanes do not.
    /// </summary>
    public delegate int TileTransform(byte[] p0, ref byte[] p1, int p2);
}
