using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The tessellated caps of an extruded outline, a mesh's volume and the DDS reader.
/// </summary>
public class TextTessellationTests
{
    /// <summary>
    /// Counter-clockwise in the XY plane at z = 0.
    /// </summary>
    private static List<Vector33> Square(double min, double max) => new List<Vector33>
    {
        new Vector33(min, min, 0), new Vector33(max, min, 0), new Vector33(max, max, 0), new Vector33(min, max, 0)
    };

    [Theory]
    [InlineData(1, 3, 24)] // hole kept: 8 wall quads + 2 caps of 8 triangles
    [InlineData(5, 6, 8)] // hole outside the outline's box dropped: 4 wall quads + 2 caps of 2 triangles
    public void ExtrudedOutlineGetsWallsAndTessellatedCaps(double holeMin, double holeMax, int faces)
    {
        var layers = new List<Matrix4> { Matrix4.Identity(), Matrix4.Identity() };
        TriangleMesh2 mesh = PolygonMeshBuilder.BuildMesh(Square(0, 4), new List<List<Vector33>> { Square(holeMin, holeMax) }, layers);
        Assert.Equal(faces, mesh.TriangleCount());
    }

    [Fact]
    public void CapTrianglesCoverTheOutlineLessItsHole()
    {
        var rings = new List<List<Vector33>> { Square(0, 4), Square(1, 3) };
        // Indices point into the rings flattened in order: outline first, then hole.
        int[] indices = VertexIndexer.BuildIndices(rings, 3, FontKind.Default, MeshOptions.None);
        List<Vector33> points = rings.SelectMany(r => r).ToList();
        double area = 0;
        for (int i = 0; i < indices.Length; i += 3)
        {
            Vector33 a = points[indices[i]], b = points[indices[i + 1]], c = points[indices[i + 2]];
            area += ((b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X)) / 2;
        }
        // The 4×4 outline less the 2×2 hole: 16 − 4 = 12.
        Assert.Equal(12, area, 9);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)] // turned inside out: the same volume
    public void MeshVolumeIsTheSumOfSignedTetrahedra(bool reversed)
    {
        // A right tetrahedron with legs of 2 has volume 2 · 2 · 2 / 6 = 8/6.
        var mesh = new MeshVolume
        {
            Vertices = new List<Vector33> { new Vector33(0, 0, 0), new Vector33(2, 0, 0), new Vector33(0, 2, 0), new Vector33(0, 0, 2) },
            Indices = new List<int> { 0, 2, 1, 0, 1, 3, 0, 3, 2, 1, 2, 3 }
        };
        if (reversed)
        {
            // Reversing the whole list flips the winding of every triangle; the volume stays
            // positive either way.
            mesh.Indices.Reverse();
        }
        Assert.Equal(8.0 / 6, mesh.ComputeVolume(), 9);
    }

    [Fact]
    public void DdsReaderSwapsBgrPixelsAndRefusesOtherDx10Formats()
    {
        // A unique temp name, deleted in finally even when an assertion fails.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dds");
        try
        {
            var file = new PackedFileWriter();
            file.Header.Reserved1 = 1;
            file.Header.Reserved2 = 2;
            file.Header.Reserved5 = 1;
            file.Header.Version.VersionFlags = 0x40;
            file.Header.Version.VersionField4 = 24;
            file.Header.Version.VersionField5 = 0xFF0000;
            file.Header.Version.VersionField6 = 0xFF00;
            file.Header.Version.VersionField7 = 0xFF;
            file.Payload = new byte[] { 1, 2, 3, 4, 5, 6 };
            file.Save(path);
            // Six payload bytes make 1 × 2 pixels of 3 bytes, and each pixel's byte order is
            // swapped: 1,2,3 becomes 3,2,1.
            DdsReader.DdsImage image = DdsReader.Load(path);
            Assert.Equal(DdsReader.PixelFormat.Rgb24, image.Format);
            Assert.Equal(new byte[] { 3, 2, 1, 6, 5, 4 }, image.Data);
            DdsReader.ReadHeader(path, out int height, out int width);
            Assert.Equal((1, 2), (height, width));

            // The second save switches the header to a DX10 format the reader does not take, so
            // Load throws.
            file.Header.Version.VersionFlags = 4;
            file.Header.Version.VersionMagic = 808540228;
            file.ExtendedHeaderData.Field1 = 28;
            file.Save(path);
            Assert.Throws<NotSupportedException>(() => DdsReader.Load(path));
        }
        finally
        {
            File.Delete(path);
        }
    }
}
