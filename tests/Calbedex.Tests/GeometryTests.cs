using System;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The polygon rules (ContourSet, SurfaceBuilder, the result tree) on GeometryOps.
/// </summary>
public class PolygonGeometryTests
{
    /// <summary>
    /// Takes flat x, y pairs; an odd count of values throws on the last pair's missing y.
    /// </summary>
    private static TokenList Loop(params double[] xy)
    {
        TokenList loop = new TokenList(xy.Length / 2);
        for (int i = 0; i < xy.Length; i += 2)
            loop.Add(new Vector2(xy[i], xy[i + 1]));
        return loop;
    }

    private static ContourSet Contours(params TokenList[] loops)
    {
        ItemList list = new ItemList(loops.Length);
        list.AddRange(loops);
        return new ContourSet(list, 1u);
    }

    /// <summary>
    /// The 10×10 square clipped by (5,5)–(15,15) leaves 5×5 = 25; by (−5,2)–(20,4) it leaves 10×2 =
    /// 20; a disjoint box gives false and 0.
    /// </summary>
    [Theory]
    [InlineData(5, 5, 15, 15, true, 25)]
    [InlineData(-5, 2, 20, 4, true, 20)]
    [InlineData(20, 20, 30, 30, false, 0)]
    public void OverlapWithABoxIsTheClippedArea(double x0, double y0, double x1, double y1, bool touches, double area)
    {
        ContourSet set = Contours(Loop(0, 0, 10, 0, 10, 10, 0, 10));
        Assert.Equal(touches, set.TryMeasureOverlap(new BoundingBox2(new Point2D(x0, y0), new Point2D(x1, y1)), out double measured));
        Assert.Equal(area, measured, 6);
    }

    [Theory]
    [InlineData(1, 1, true)]
    [InlineData(5, 5, false)]
    [InlineData(12, 5, false)]
    public void PointsInsideAHoleAreOutside(double x, double y, bool inside)
    {
        // The second loop is a hole from 3 to 7: (1,1) lies in the ring, (5,5) in the hole, (12,5)
        // outside both.
        ContourSet set = Contours(Loop(0, 0, 10, 0, 10, 10, 0, 10), Loop(3, 3, 3, 7, 7, 7, 7, 3));
        Assert.Equal(inside, set.ContainsPoint(new Point2D(x, y)));
    }

    [Fact]
    public void NearbyParallelEdgesOfTwoContoursMeetHalfway()
    {
        TokenList left = Loop(0, 0, 10, 0, 10, 10, 0, 10);
        TokenList right = Loop(10.2, 0, 20, 0, 20, 10, 10.2, 10);
        List<ContourSet> sets = new List<ContourSet> { Contours(left), Contours(right) };
        // The edges are 0.2 apart, inside the 0.5 tolerance, so both move to 10.1. The loops are
        // changed in place, which is why left and right are read afterwards.
        ContourSet.ResolveOverlaps(ref sets, 0.5);
        Assert.Equal(10.1, left[1].X, 9);
        Assert.Equal(10.1, left[2].X, 9);
        Assert.Equal(10.1, right[0].X, 9);
        Assert.Equal(10.1, right[3].X, 9);
        Assert.Equal(0.0, left[0].X, 9);
    }

    [Theory]
    [InlineData(false, 24)]
    [InlineData(true, 24)]
    public void SweptProfileIsTheUnionOfItsQuads(bool closed, double area)
    {
        ItemList surface = SurfaceBuilder.CreateRoundedSurface(Loop(-1, -1, 1, -1, 1, 1, -1, 1), Loop(0, 0, 10, 0), closed, 2);
        Assert.Single(surface);
        // Math.Abs makes the check indifferent to the winding of the result.
        Assert.Equal(area, Math.Abs(GeometryOps.Area(surface)), 6);
    }

    [Fact]
    public void TreeNodesScaleTheirPathsAndTotalTheAreas()
    {
        Segment root = new Segment();
        root.SetLength(10);
        SeparatedList square = new SeparatedList(4) { new Point2D(0, 0), new Point2D(100, 0), new Point2D(100, 100), new Point2D(0, 100) };
        Segment child = (Segment)root.Accept(square);
        child.Accept(new SeparatedList(4) { new Point2D(20, 20), new Point2D(20, 40), new Point2D(40, 40), new Point2D(40, 20) });
        Assert.Equal(10.0, child.Boundary()[2].X, 9);
        // With length 10 the 100-unit square comes out 10 across, a factor of 0.1. Areas scale by
        // 0.01, so 10000 less the child's 400 gives 100 − 4.
        Assert.Equal(100.0 - 4.0, root.TotalLength(), 9);
    }

    /// <summary>
    /// The tolerance lies between 1e-13 and 1e-9.
    /// </summary>
    [Theory]
    [InlineData(1e-13, true)]
    [InlineData(1e-9, false)]
    public void VectorsAreEqualWithinTheTolerance(double delta, bool equal)
    {
        Assert.Equal(equal, new Vector2(1, 2) == new Vector2(1 + delta, 2));
    }
}

/// <summary>
/// The mesh boolean (CsgMesh), the delta decoding of model blocks (DeltaCodec) and a feature's length scale
/// (MeasuredFeature).
/// </summary>
public class MeshGeometryTests
{
    private static CsgMesh Cube(double at)
    {
        TriangleMesh2 mesh = new TriangleMesh2();
        // Bits 0, 1 and 2 of i pick x, y and z, so vertex 3 is (at+1, at+1, at).
        for (int i = 0; i < 8; i++)
            mesh.AddVertex(new Vector33(at + (i & 1), at + (i >> 1 & 1), at + (i >> 2 & 1)));
        mesh.AddQuad(0, 2, 3, 1);
        mesh.AddQuad(4, 5, 7, 6);
        mesh.AddQuad(0, 1, 5, 4);
        mesh.AddQuad(2, 6, 7, 3);
        mesh.AddQuad(0, 4, 6, 2);
        mesh.AddQuad(1, 3, 7, 5);
        return new CsgMesh(mesh, new Vector33(0, 0, 0));
    }

    [Theory]
    [InlineData((int)BooleanOp.Union, 0.0, 1.5)]
    [InlineData((int)BooleanOp.Intersection, 0.5, 1.0)]
    public void OverlappingCubesKeepTheFacesTheOperationSelects(int op, double min, double max)
    {
        // Unit cubes at 0 and 0.5: their union spans 0 to 1.5, their intersection 0.5 to 1.
        BoundingBox2 box = CsgMesh.Union(Cube(0), Cube(0.5), (BooleanOp)op, 0.0001f, true).GetBounds();
        Assert.Equal(min, box.Min.X, 4);
        Assert.Equal(min, box.Min.Z, 4);
        Assert.Equal(max, box.Max.Y, 4);
    }

    /// <summary>
    /// Sums wrap. With 8 bits, 6 + 250 = 256 becomes 0; with 16 bits, 3 + 0xFFFD wraps to 0.
    /// </summary>
    [Theory]
    [InlineData((int)BimServer.Rendering.DCCommon.DeltaEncodingType.Delta8, new byte[] { 1, 2, 3, 250, 10, 0 }, new byte[] { 1, 3, 6, 0, 10, 10 })]
    [InlineData((int)BimServer.Rendering.DCCommon.DeltaEncodingType.Delta16, new byte[] { 1, 0, 2, 0, 253, 255 }, new byte[] { 1, 0, 3, 0, 0, 0 })]
    public void DeltaBlocksDecodeToRunningSums(int encoding, byte[] encoded, byte[] decoded)
    {
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        stream.Write(encoded, 0, encoded.Length);
        DeltaCodec.DecodeDeltaInPlace(stream, (BimServer.Rendering.DCCommon.DeltaEncodingType)encoding);
        Assert.Equal(decoded, stream.ToArray());
    }

    [Fact]
    public void ThirdsAreInterleaved()
    {
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        stream.Write(new byte[] { 1, 0, 2, 0, 3, 0, 4, 0, 5, 0, 6, 0 }, 0, 12);
        // Six little-endian shorts 1..6 form thirds (1,2), (3,4), (5,6); the output takes one
        // value from each third in turn.
        DeltaCodec.InterleaveThirds(stream);
        Assert.Equal(new byte[] { 1, 0, 3, 0, 5, 0, 2, 0, 4, 0, 6, 0 }, stream.ToArray());
    }

    /// <summary>
    /// A UN( ) unit wins over an ID value, and text with neither gives 1. The exact match needs the
    /// foot factor to be exactly 0.3048.
    /// </summary>
    [Theory]
    [InlineData("A UN(FT) ID: x (2.5)", 0.3048)]
    [InlineData("UN(MM)", 0.001)]
    [InlineData("ID: x (2.5)", 2.5)]
    [InlineData("plain", 1.0)]
    public void FeatureScaleComesFromTheLengthText(string lengthText, double scale)
    {
        MeasuredFeature feature = new MeasuredFeature("c", "l", "d", lengthText, new Point2D(0, 0), null, null, true, null);
        Assert.Equal(scale, feature.LengthMeters);
    }
}
