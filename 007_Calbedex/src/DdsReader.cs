/*
 * Reads texture files whose headers must match fixed values. ReadHeader pulls only the dimensions.
 * ParseTexture loads a DdsDocument, picks a TextureFormat from its flag bits, code and channel
 * masks, swaps bytes of uncompressed pixels whose masks are in reversed order, and returns a
 * TextureInfo. TextureInfo derives row pitch, level sizes, mip offsets and the total size, and
 * ParseTexture checks the data length against that total.
 */
using System;
using System.IO;

#nullable enable
internal sealed partial class DdsReader
{
    public static string CachedPath;

    /// <summary>
    /// Both outputs are zeroed first. The header holds height before width, so the fourth field
    /// read becomes height and the fifth width. The third field is read only to move the stream
    /// forward.
    /// </summary>
    public static void ReadHeader(string path, out int height, out int width)
    {
        width = 0;
        height = 0;
        if (!File.Exists(path))
            throw new FileNotFoundException();
        using (BinaryReader binaryReader = new BinaryReader((Stream)File.OpenRead(path)))
        {
            if (binaryReader.ReadUInt32() != 542327876U)
                throw new ArgumentException(StringResolver.ResolveString(1081584438));
            if (binaryReader.ReadUInt32() != 124U)
                throw new ArgumentException(StringResolver.ResolveString(1081584635));
            binaryReader.ReadUInt32();
            int num2 = (int)binaryReader.ReadUInt32();
            int num3 = (int)binaryReader.ReadUInt32();
            width = num3;
            height = num2;
        }
    }

    public static DdsReader.TextureInfo ParseTexture(string path)
    {
        DdsDocument document = new DdsDocument(path);
        DdsReader.TextureFormat format = DdsReader.TextureFormat.Rgbx32;
        bool flag1 = false;
        bool flag2 = ((long)document.lhs.liq.ljc & 2L) > 0L;
        bool flag3 = ((long)document.lhs.liq.ljc & 4L) > 0L;
        bool flag4 = ((long)document.lhs.liq.ljc & 64L) > 0L;
        bool flag5 = ((long)document.lhs.liq.ljc & 1L) > 0L;
        bool flag6 = ((long)document.lhs.liq.ljc & 131072L) > 0L;
        // flag7 means the three masks are 255, 65280 and 16711680 in that order, and flag8 means
        // the same masks in reverse, which later triggers the byte swap.
        bool flag7 = (int)document.lhs.liq.ljf == (int)byte.MaxValue && (int)document.lhs.liq.ljg == 65280 && (int)document.lhs.liq.ljh == 16711680;
        bool flag8 = (int)document.lhs.liq.ljf == 16711680 && (int)document.lhs.liq.ljg == 65280 && (int)document.lhs.liq.ljh == (int)byte.MaxValue;
        // With bit 4 set, the format comes from the code in ljd. Otherwise a recognized mask
        // layout gives Rgba32 when bit 1 is set, else Rgbx32 for 32-bit pixels and Rgb24 for other
        // sizes. With bit 64 clear and exactly one of bits 2 and 131072 set, the format is R8, and
        // any other combination throws.
        if (flag3)
        {
            flag1 = true;
            switch (document.lhs.liq.ljd)
            {
                case 808540228:
                    if (document.lht.liw != (byte)61)
                        throw new NotSupportedException(string.Format(StringResolver.ResolveString(1081584513), (object)document.lht.liw));
                    format = DdsReader.TextureFormat.R8;
                    break;
                case 827611204:
                    format = DdsReader.TextureFormat.Dxt1;
                    break;
                case 861165636:
                    format = DdsReader.TextureFormat.Dxt3;
                    break;
                case 894720068:
                    format = DdsReader.TextureFormat.Dxt5;
                    break;
            }
        }
        else if (flag4 && (flag7 || flag8))
            format = flag5 ? DdsReader.TextureFormat.Rgba32 : (document.lhs.liq.lje == 32U ? DdsReader.TextureFormat.Rgbx32 : DdsReader.TextureFormat.Rgb24);
        else if (!flag4 && flag2 != flag6)
            format = DdsReader.TextureFormat.R8;
        else
            throw new NotSupportedException(StringResolver.ResolveString(1081584547));
        // Reversed masks flip the stored channel order, so bytes 0 and 2 of each pixel are
        // exchanged in place. With 32 bits per pixel the stride is 4, so byte 4 pairs with byte 6
        // and so on. Compressed data is never swapped.
        if (!flag1 && flag8)
        {
            uint num1 = document.lhs.liq.lje / 8U;
            for (uint index = 0; (long)index < (long)document.lhu.Length; index += num1)
            {
                byte num2 = document.lhu[(int)index];
                byte num3 = document.lhu[(int)index + 2];
                document.lhu[(int)index] = num3;
                document.lhu[(int)index + 2] = num2;
            }
        }
        DdsReader.TextureInfo textureInfo = new DdsReader.TextureInfo
        {
            Width = (int)document.lhs.lib,
            Height = (int)document.lhs.lia,
            Depth = (int)document.lhs.lid,
            MipCount = (int)document.lhs.lie,
            Format = format,
            Data = document.lhu
        };
        // The buffer must cover every mip level of every depth slice, and extra trailing bytes are
        // allowed.
        if ((long)document.lhu.Length >= textureInfo.GetTotalSize())
            return textureInfo;
        throw new ArgumentException(StringResolver.ResolveString(1081584158));
    }

    public sealed class TextureInfo
    {
        public int Width;
        public int Height;
        public int Depth;
        public int MipCount;
        public DdsReader.TextureFormat Format;
        public byte[] Data;

        /// <summary>
        /// Gives bytes per row. Uncompressed formats round bits up to whole bytes, and block
        /// formats count 4-pixel-wide blocks. Width 10 gives 30 for Rgb24 and 8 × 3 = 24 for Dxt1.
        /// </summary>
        public int GetPitch()
        {
            switch (this.Format)
            {
                case DdsReader.TextureFormat.Rgb24:
                    return (24 * this.Width + 7) / 8;
                case DdsReader.TextureFormat.Rgbx32:
                case DdsReader.TextureFormat.Rgba32:
                    return (32 * this.Width + 7) / 8;
                case DdsReader.TextureFormat.Dxt1:
                    return 8 * Math.Max(1, (this.Width + 3) / 4);
                case DdsReader.TextureFormat.Dxt3:
                case DdsReader.TextureFormat.Dxt5:
                    return 16 * Math.Max(1, (this.Width + 3) / 4);
                default:
                    return (8 * this.Width + 7) / 8;
            }
        }

        /// <summary>
        /// Sums the sizes of all levels before l, so level 2 starts after levels 0 and 1. Unlike
        /// GetTotalSize, this does not multiply by depth.
        /// </summary>
        public int GetOffset(int l)
        {
            if (l == 0)
                return 0;
            int num = 0;
            for (int l1 = 0; l1 < l; ++l1)
                num += this.GetLevelSize(l1);
            return num;
        }

        /// <summary>
        /// Each level halves width and height by shifting, so 256 at level 3 becomes 32.
        /// Uncompressed sizes reach 0 once a dimension does, but block formats count at least one
        /// block, so a 2×2 Dxt5 level is 16 bytes.
        /// </summary>
        private int GetLevelSize(int l)
        {
            int width = this.Width / (1 << l);
            int height = this.Height / (1 << l);
            switch (this.Format)
            {
                case DdsReader.TextureFormat.Rgb24:
                    return width * height * 3;
                case DdsReader.TextureFormat.Rgbx32:
                case DdsReader.TextureFormat.Rgba32:
                    return width * height * 4;
                case DdsReader.TextureFormat.Dxt1:
                    return 8 * Math.Max(1, (width + 3) / 4) * Math.Max(1, (height + 3) / 4);
                case DdsReader.TextureFormat.Dxt3:
                case DdsReader.TextureFormat.Dxt5:
                    return 16 * Math.Max(1, (width + 3) / 4) * Math.Max(1, (height + 3) / 4);
                default:
                    return width * height;
            }
        }

        /// <summary>
        /// Multiplies each level's size by its depth slice count, which halves per level but stays
        /// at least 1. With Depth 1 and two levels of 4×4 Rgba32, the total is 64 + 16 = 80.
        /// </summary>
        internal long GetTotalSize()
        {
            long num = 0;
            for (int l = 0; l < this.MipCount; ++l)
                num += (long)(Math.Max(1, this.Depth / (1 << l)) * this.GetLevelSize(l));
            return num;
        }
    }
}
