/*
 * Loads stored point blobs, from a file or gzip bytes, into a byte buffer, then rearranges them
 * into per-point output. The source layout is a 4-byte count n, three planes of n 16-bit values,
 * and then one byte plane per colour channel. UnpackPixels interleaves these into 8-byte records,
 * and ExpandPixelRows writes a positions block followed by a colour block. Both first call
 * CheckPointCount on the same layout. GetFilePath hashes the name from BuildFileName to pick the
 * on-disk file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

internal static class TextureCodec
{
	/// <summary>
	/// These constants size the largest blob GetBufferSize allows: 65536 points, each with three
	/// 2-byte values and three 1-byte colour planes.
	/// </summary>
	public static readonly int SizeScale = 65536;

	public static readonly int SampleBytes = 2;

	public static readonly int ChannelStride = 3;

	public static readonly int SingleByte = 1;

	public static readonly int PlaneCount = 3;

	public static readonly int HeaderSize = 4;

	public static int GetBufferSize()
	{
		// 4 + 65536 * (2*3 + 1*3) = 4 + 65536*9 = 589828 bytes.
		return TextureCodec.HeaderSize + TextureCodec.SizeScale * (TextureCodec.SampleBytes * TextureCodec.ChannelStride + TextureCodec.SingleByte * TextureCodec.PlaneCount);
	}

	public static string BuildFileName(PointCloudNode node)
	{
		return string.Concat(new string[]
		{
			node.GetCloud().GetSourceName(),
			node.GetLayer().ToString(),
			StringResolver.ResolveString(194122046),
			node.GetKey(),
			StringResolver.ResolveString(194124300)
		});
	}

	public static string GetFilePath(PointCloudNode node, string folder)
	{
		// A null folder yields a null path instead of an exception from Path.Combine.
		if (folder == null)
		{
			return null;
		}
		return Path.Combine(folder, HashUtility.ComputeUrlSafeHash(TextureCodec.BuildFileName(node)));
	}

	public static int ReadFileIntoBuffer(string basePath, int layer, string key, ref byte[] buffer, bool compressed)
	{
		// The buffer is replaced only when too small, so a larger caller buffer is reused and
		// keeps old bytes past the copied content.
		int num = TextureCodec.GetBufferSize();
		bool flag = buffer.Length < num;
		if (flag)
		{
			buffer = new byte[num];
		}
		// A MemoryStream over a fixed array cannot grow, so file content longer than the buffer
		// makes CopyTo throw NotSupportedException.
		using (MemoryStream memoryStream = new MemoryStream(buffer))
		{
			using (FileStream fileStream = new FileStream(string.Concat(new string[]
			{
				basePath,
				"_",
				layer.ToString(),
				"_",
				key,
				compressed ? ".tc" : ".ct"
			}), FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				bool flag2 = compressed;
				if (flag2)
				{
					using (GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Decompress))
					{
						gzipStream.CopyTo(memoryStream);
					}
				}
				else
				{
					fileStream.CopyTo(memoryStream);
				}
			}
		}
		// Returns the fixed buffer size, not the number of bytes copied.
		return num;
	}

	public static int DecompressBytes(byte[] source, int length, ref byte[] buffer)
	{
		int num = TextureCodec.GetBufferSize();
		bool flag = buffer.Length < num;
		if (flag)
		{
			buffer = new byte[num];
		}
		using (MemoryStream memoryStream = new MemoryStream(buffer))
		{
			using (MemoryStream memoryStream2 = new MemoryStream(source, 0, length))
			{
				using (GZipStream gzipStream = new GZipStream(memoryStream2, CompressionMode.Decompress))
				{
					gzipStream.CopyTo(memoryStream);
					// Unlike ReadFileIntoBuffer, this returns the real decompressed length taken
					// from the stream position.
					num = (int)memoryStream.Position;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Writes 8 bytes per point: the three 16-bit values copied as stored, then one 16-bit colour,
	/// little-endian.
	/// </summary>
	public static int UnpackPixels(byte[] source, ref byte[] destination, int channels)
	{
		byte[] array = new byte[4];
		int num2;
		using (MemoryStream memoryStream = new MemoryStream(source))
		{
			memoryStream.Seek(0L, SeekOrigin.Begin);
			memoryStream.Read(array, 0, 4);
			int num = BitConverter.ToInt32(array, 0);
			TextureCodec.CheckPointCount(num, source.Length, channels, 8);
			num2 = num * 8;
			bool flag = destination.Length < num2;
			if (flag)
			{
				destination = new byte[num2];
			}
			byte[] array4 = destination;
			byte[] array5 = new byte[1];
			byte[] array6 = new byte[2];
			int num3 = num * 2;
			// num4 skips the count and the three 2n-byte planes; for n = 2 the planes start at 4,
			// 8 and 12, and the colour planes start at 16, 18 and 20.
			int num4 = 4 + num3 * 3;
			using (MemoryStream memoryStream2 = new MemoryStream(array4))
			{
				memoryStream2.Seek(0L, SeekOrigin.Begin);
				for (int i = 0; i < num; i++)
				{
					memoryStream.Seek(4 + i * 2, SeekOrigin.Begin);
					memoryStream.Read(array6, 0, 2);
					memoryStream2.Write(array6, 0, 2);
					memoryStream.Seek(4 + i * 2 + num3, SeekOrigin.Begin);
					memoryStream.Read(array6, 0, 2);
					memoryStream2.Write(array6, 0, 2);
					memoryStream.Seek(4 + i * 2 + num3 * 2, SeekOrigin.Begin);
					memoryStream.Read(array6, 0, 2);
					memoryStream2.Write(array6, 0, 2);
					ushort num5 = 0;
					bool flag2 = channels == 3;
					if (flag2)
					{
						memoryStream.Seek(num4 + i, SeekOrigin.Begin);
						memoryStream.Read(array5, 0, 1);
						// Three channels pack as 5-6-5. For example r=255, g=128, b=64 gives
						// 0xF800 + 0x400 + 0x8 = 0xFC08, written as 0x08 then 0xFC.
						num5 += (ushort)((array5[0] & 248) << 8);
						memoryStream.Seek(num4 + num + i, SeekOrigin.Begin);
						memoryStream.Read(array5, 0, 1);
						num5 += (ushort)((array5[0] & 252) << 3);
						memoryStream.Seek(num4 + num * 2 + i, SeekOrigin.Begin);
						memoryStream.Read(array5, 0, 1);
						num5 += (ushort)((array5[0] & 248) >> 3);
					}
					else
					{
						bool flag3 = channels == 1;
						if (flag3)
						{
							memoryStream.Seek(num4 + i, SeekOrigin.Begin);
							memoryStream.Read(array5, 0, 1);
							// One channel keeps the byte in the low half; any other channel count
							// leaves the colour at 0.
							num5 += array5[0];
						}
					}
					memoryStream2.WriteByte((byte)(num5 & 255));
					memoryStream2.WriteByte((byte)(num5 >> 8));
				}
			}
		}
		return num2;
	}

	/// <summary>
	/// The output is not interleaved: all n 6-byte position records come first, then n*channels
	/// colour bytes.
	/// </summary>
	public static TextureCodec.ImageHeader ExpandPixelRows(byte[] source, ref byte[] destination, int channels)
	{
		byte[] array = new byte[4];
		byte[] array2 = new byte[1];
		byte[] array3 = new byte[2];
		TextureCodec.ImageHeader result;
		using (MemoryStream memoryStream = new MemoryStream(source))
		{
			memoryStream.Seek(0L, SeekOrigin.Begin);
			memoryStream.Read(array, 0, 4);
			int num = BitConverter.ToInt32(array, 0);
			TextureCodec.CheckPointCount(num, source.Length, channels, 6 + Math.Max(channels, 0));
			int num2 = num * 6 + num * channels;
			bool flag = destination.Length < num2;
			if (flag)
			{
				destination = new byte[num2];
			}
			int num3 = num * 2;
			int num4 = 4 + num3 * 3;
			using (MemoryStream memoryStream2 = new MemoryStream(destination))
			{
				memoryStream2.Seek(0L, SeekOrigin.Begin);
				for (int i = 0; i < num; i++)
				{
					memoryStream2.Seek(i * 6, SeekOrigin.Begin);
					memoryStream.Seek(4 + i * 2, SeekOrigin.Begin);
					memoryStream.Read(array3, 0, 2);
					memoryStream2.Write(array3, 0, 2);
					memoryStream.Seek(4 + i * 2 + num3, SeekOrigin.Begin);
					memoryStream.Read(array3, 0, 2);
					memoryStream2.Write(array3, 0, 2);
					memoryStream.Seek(4 + i * 2 + num3 * 2, SeekOrigin.Begin);
					memoryStream.Read(array3, 0, 2);
					memoryStream2.Write(array3, 0, 2);
					// Colour bytes for point i go at n*6 + i*channels. For a channel count other
					// than 1 or 3, that space is allocated but never written.
					bool flag2 = channels > 0;
					if (flag2)
					{
						memoryStream2.Seek(num * 6 + i * channels, SeekOrigin.Begin);
					}
					bool flag3 = channels == 3;
					if (flag3)
					{
						memoryStream.Seek(num4 + i, SeekOrigin.Begin);
						memoryStream.Read(array2, 0, 1);
						memoryStream2.WriteByte(array2[0]);
						memoryStream.Seek(num4 + num + i, SeekOrigin.Begin);
						memoryStream.Read(array2, 0, 1);
						memoryStream2.WriteByte(array2[0]);
						memoryStream.Seek(num4 + num * 2 + i, SeekOrigin.Begin);
						memoryStream.Read(array2, 0, 1);
						memoryStream2.WriteByte(array2[0]);
					}
					else
					{
						bool flag4 = channels == 1;
						if (flag4)
						{
							memoryStream.Seek(num4 + i, SeekOrigin.Begin);
							memoryStream.Read(array2, 0, 1);
							memoryStream2.WriteByte(array2[0]);
						}
					}
				}
				result = new TextureCodec.ImageHeader();
				// Width holds the total output byte count, and height holds the point count.
				result.SetWidth(num2);
				result.SetHeight(num);
			}
		}
		return result;
	}

	private static void CheckPointCount(int count, int sourceLength, int channels, int outputBytesPerPoint)
	{
		// Uses long arithmetic so large counts cannot overflow. For example, count 1000 with 3
		// channels needs at least 4 + 1000*9 = 9004 source bytes, and the output size must fit in
		// an int.
		long colourBytes = channels == 3 ? 3L : (channels == 1 ? 1L : 0L);
		if (count < 0 || 4L + count * (6L + colourBytes) > sourceLength || count * (long)outputBytesPerPoint > int.MaxValue)
		{
			throw new InvalidDataException("Point count does not match the data length.");
		}
	}

	/// <summary>
	/// Only ExpandPixelRows fills this holder.
	/// </summary>
	public sealed class ImageHeader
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
	/// UnpackPixels matches this signature; ExpandPixelRows does not, because it returns an
	/// ImageHeader.
	/// </summary>
	public delegate int PixelConverter(byte[] source, ref byte[] destination, int channels);
}
