/*
 * Reads a texture file in two ways: ReadHeader checks the two leading 32-bit fields and returns
 * the next two as height and width, while Load lets PackedFileWriter parse the whole file and then
 * picks a PixelFormat from the header flag bits, codes and channel masks. For uncompressed data in
 * the high-byte-first mask order, Load swaps the first and third byte of every pixel in place
 * before wrapping the payload in a DdsImage. DdsImage derives per-level byte sizes, mip offsets
 * and a total size from Width, Height, Depth, MipCount and Format, and Load rejects payloads
 * shorter than that total.
 */
using System;
using System.IO;

internal sealed class DdsReader
{
	public enum PixelFormat
	{
		Rgb24 = 0,
		Rgbx32 = 1,
		Rgba32 = 2,
		R8 = 61,
		Dxt1 = 71,
		Dxt3 = 74,
		Dxt5 = 77
	}

	public sealed class DdsImage
	{
		public int Width;

		public int Height;

		public int Depth;

		public int MipCount;

		public PixelFormat Format;

		public byte[] Data;

		/// <summary>
		/// Bytes in one row of level 0, or in one row of 4x4 blocks for the block formats: Rgb24 at
		/// width 10 gives (240+7)/8 = 30, and Dxt1 at width 10 gives 8*3 = 24. R8 and any other
		/// format fall to one byte per pixel.
		/// </summary>
		public int GetBaseLevelSize()
		{
			switch (Format)
			{
			case PixelFormat.Rgb24:
				return (24 * Width + 7) / 8;
			case PixelFormat.Rgbx32:
			case PixelFormat.Rgba32:
				return (32 * Width + 7) / 8;
			case PixelFormat.Dxt1:
				return 8 * Math.Max(1, (Width + 3) / 4);
			case PixelFormat.Dxt3:
			case PixelFormat.Dxt5:
				return 16 * Math.Max(1, (Width + 3) / 4);
			default:
				return (8 * Width + 7) / 8;
			}
		}

		/// <summary>
		/// Sums GetLevelSize for every level before the requested one, so level 2 starts after
		/// levels 0 and 1; depth slices are not counted here, unlike in GetTotalSize.
		/// </summary>
		public int GetMipOffset(int level)
		{
			if (level == 0)
			{
				return 0;
			}
			int offset = 0;
			for (int i = 0; i < level; i++)
			{
				offset += GetLevelSize(i);
			}
			return offset;
		}

		/// <summary>
		/// Width and height halve per level by integer division; block formats round up to whole
		/// 4x4 blocks with at least one per axis, so Dxt5 at 10x6 is 16*3*2 = 96 bytes.
		/// </summary>
		private int GetLevelSize(int level)
		{
			int width = Width / (1 << level);
			int height = Height / (1 << level);
			switch (Format)
			{
			case PixelFormat.Rgb24:
				return width * height * 3;
			case PixelFormat.Rgbx32:
			case PixelFormat.Rgba32:
				return width * height * 4;
			case PixelFormat.Dxt1:
				return 8 * Math.Max(1, (width + 3) / 4) * Math.Max(1, (height + 3) / 4);
			case PixelFormat.Dxt3:
			case PixelFormat.Dxt5:
				return 16 * Math.Max(1, (width + 3) / 4) * Math.Max(1, (height + 3) / 4);
			default:
				return width * height;
			}
		}

		/// <summary>
		/// Each level's size is multiplied by its slice count, which also halves per level but
		/// never drops below one.
		/// </summary>
		internal long GetTotalSize()
		{
			long total = 0L;
			for (int i = 0; i < MipCount; i++)
			{
				int depth = Math.Max(1, Depth / (1 << i));
				total += depth * GetLevelSize(i);
			}
			return total;
		}
	}

	public static string LastFilePath;

	public static void ReadHeader(string path, out int height, out int width)
	{
		height = 0;
		width = 0;
		if (!File.Exists(path))
		{
			throw new FileNotFoundException();
		}
		using BinaryReader binaryReader = new BinaryReader(File.OpenRead(path));
		// The first field must match the fixed signature and the second the header size of 124,
		// otherwise the file is rejected before any size is read.
		if (binaryReader.ReadUInt32() != 542327876)
		{
			throw new ArgumentException("Not a DDS file");
		}
		if (binaryReader.ReadUInt32() != 124)
		{
			throw new ArgumentException("Invalid DDS file");
		}
		// One field is skipped; height is read before width.
		_ = binaryReader.ReadUInt32();
		height = (int)binaryReader.ReadUInt32();
		width = (int)binaryReader.ReadUInt32();
	}

	public static DdsImage Load(string path)
	{
		PackedFileWriter context = new PackedFileWriter(path);
		PixelFormat pixelFormat = PixelFormat.Rgbx32;
		bool isCompressed = false;
		// All format decisions below come from bits of VersionFlags and from VersionMagic and
		// VersionField4 to VersionField7.
		bool isAlpha = (context.Header.Version.VersionFlags & 2) != 0;
		bool isFourCC = (context.Header.Version.VersionFlags & 4) != 0;
		bool isRGB = (context.Header.Version.VersionFlags & 0x40) != 0;
		bool hasAlphaPixels = (context.Header.Version.VersionFlags & 1) != 0;
		bool isLuminance = (context.Header.Version.VersionFlags & 0x20000) != 0;
		// The three masks must match one of two exact byte orders, low byte first or high byte
		// first; no other channel layout is accepted for uncompressed RGB data.
		bool isRgbOrder = context.Header.Version.VersionField5 == 255 && context.Header.Version.VersionField6 == 65280 && context.Header.Version.VersionField7 == 16711680;
		bool isBgrOrder = context.Header.Version.VersionField5 == 16711680 && context.Header.Version.VersionField6 == 65280 && context.Header.Version.VersionField7 == 255;
		// An unmatched code leaves the default Rgbx32 format but still marks the data as
		// compressed, so no byte swap happens.
		if (isFourCC)
		{
			isCompressed = true;
			switch (context.Header.Version.VersionMagic)
			{
			case 808540228u:
				// Only an extended-header format value of 61, the same number as PixelFormat.R8,
				// is accepted here.
				if (context.ExtendedHeaderData.Field1 != 61)
				{
					throw new NotSupportedException($"Unsupported DXGI format {context.ExtendedHeaderData.Field1}");
				}
				pixelFormat = PixelFormat.R8;
				break;
			case 827611204u:
				pixelFormat = PixelFormat.Dxt1;
				break;
			case 861165636u:
				pixelFormat = PixelFormat.Dxt3;
				break;
			case 894720068u:
				pixelFormat = PixelFormat.Dxt5;
				break;
			}
		}
		else if (isRGB && (isRgbOrder | isBgrOrder))
		{
			// The alpha-pixels bit wins; otherwise VersionField4, used as bits per pixel, chooses
			// Rgbx32 at 32 and Rgb24 for anything else.
			pixelFormat = (hasAlphaPixels ? PixelFormat.Rgba32 : (context.Header.Version.VersionField4 == 32 ? PixelFormat.Rgbx32 : PixelFormat.Rgb24));
		}
		else if (!isRGB && isAlpha != isLuminance)
		{
			pixelFormat = PixelFormat.R8;
		}
		else
		{
			throw new NotSupportedException("Unsupported DDS format");
		}
		if (!isCompressed && isBgrOrder)
		{
			// Bytes per pixel from bits per pixel, e.g. 32 bits steps 4 bytes and 24 bits steps 3.
			uint stride = context.Header.Version.VersionField4 / 8;
			for (uint num3 = 0u; num3 < context.Payload.Length; num3 += stride)
			{
				byte b = context.Payload[num3];
				byte b2 = context.Payload[num3 + 2];
				context.Payload[num3] = b2;
				context.Payload[num3 + 2] = b;
			}
		}
		// Width, height, depth and mip count come from Reserved2, Reserved1, Reserved4 and
		// Reserved5 in that order.
		DdsImage ddsImage = new DdsImage
		{
			Width = (int)context.Header.Reserved2,
			Height = (int)context.Header.Reserved1,
			Depth = (int)context.Header.Reserved4,
			MipCount = (int)context.Header.Reserved5,
			Format = pixelFormat,
			Data = context.Payload
		};
		if (context.Payload.Length < ddsImage.GetTotalSize())
		{
			throw new ArgumentException("Incorrect texture data length");
		}
		return ddsImage;
	}
}
