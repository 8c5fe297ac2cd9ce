using System;
using System.IO;
using System.IO.Compression;
using Xunit;

/// <summary>
/// The point-cloud tile codec ImageLoader2 decodes each downloaded chunk with: gunzip, then planar
/// X/Y/Z and colour planes repacked per point.
/// </summary>
public class PointCloudTileCodecTests
{
    // Two points: X (1, 2), Y (3, 4), Z (5, 6), then colour planes R (10, 11), G (20, 21), B (30, 31).
    private static readonly byte[] Tile =
    {
        2, 0, 0, 0, 1, 0, 2, 0, 3, 0, 4, 0, 5, 0, 6, 0, 10, 11, 20, 21, 30, 31
    };

    /// <summary>
    /// Each point becomes 6 position bytes, then one byte per channel: 2 × (6 + 3) = 18. The width
    /// is the output length and the height the point count.
    /// </summary>
    [Theory]
    [InlineData(3, new byte[] { 1, 0, 3, 0, 5, 0, 2, 0, 4, 0, 6, 0, 10, 20, 30, 11, 21, 31 })]
    [InlineData(1, new byte[] { 1, 0, 3, 0, 5, 0, 2, 0, 4, 0, 6, 0, 10, 11 })]
    [InlineData(0, new byte[] { 1, 0, 3, 0, 5, 0, 2, 0, 4, 0, 6, 0 })]
    public void ExpandPixelRowsPutsPositionsFirstThenColours(int channels, byte[] expected)
    {
        byte[] output = new byte[0];
        TextureCodec.ImageHeader header = TextureCodec.ExpandPixelRows(Tile, ref output, channels);
        Assert.Equal(expected.Length, header.GetWidth());
        Assert.Equal(2, header.GetHeight());
        Assert.Equal(expected, output);
    }

    [Fact]
    public void UnpackPixelsPacksThreeChannelsAs565()
    {
        // 0x80, 0x40 and 0x20 keep their top 5, 6 and 5 bits: 16 << 11 | 16 << 5 | 4 = 0x8204,
        // written low byte first. That is 6 position bytes + 2 colour bytes = 8.
        byte[] tile = { 1, 0, 0, 0, 7, 0, 8, 0, 9, 0, 0x80, 0x40, 0x20 };
        byte[] output = new byte[0];
        Assert.Equal(8, TextureCodec.UnpackPixels(tile, ref output, 3));
        Assert.Equal(new byte[] { 7, 0, 8, 0, 9, 0, 0x04, 0x82 }, output);
    }

    [Fact]
    public void APointCountLongerThanTheDataIsRefused()
    {
        byte[] tile = (byte[])Tile.Clone();
        // Three points need 3 × 9 = 27 bytes of planes, but only 18 follow the count.
        tile[0] = 3;
        byte[] output = new byte[0];
        Assert.Throws<InvalidDataException>(() => TextureCodec.ExpandPixelRows(tile, ref output, 3));
    }

    [Fact]
    public void DecompressBytesGunzipsIntoATileSizedBuffer()
    {
        var packed = new MemoryStream();
        // leaveOpen keeps packed usable for Length once the gzip stream is disposed, and disposing
        // it flushes the last block first.
        using (var gzip = new GZipStream(packed, CompressionMode.Compress, true))
            gzip.Write(Tile, 0, Tile.Length);
        byte[] buffer = new byte[0];
        Assert.Equal(Tile.Length, TextureCodec.DecompressBytes(packed.ToArray(), (int)packed.Length, ref buffer));
        // The buffer is sized to the codec's tile size, not to the data; the return value is the
        // count actually unpacked.
        Assert.Equal(TextureCodec.GetBufferSize(), buffer.Length);
        Assert.Equal(Tile, new ArraySegment<byte>(buffer, 0, Tile.Length));
    }
}
