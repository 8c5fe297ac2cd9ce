using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// Export job: the chunked upload of an exported package (ChunkedFileProcessor).
/// </summary>
public class ExportTests
{
    private const long MiB = 1024L * 1024L;

    private sealed class RecordingUploader : IUploader
    {
        public readonly List<long> Offsets = new List<long>();
        public void Upload(byte[] data, string fileName, string fileId, string checkSum) { }
        public void UploadChunk(byte[] data, string fileName, string fileId, long offset, long totalLength, string checkSum) => Offsets.Add(offset);
    }

    private static string SparseFile(long length)
    {
        var path = Path.GetTempFileName();
        using (var stream = new FileStream(path, FileMode.Open, FileAccess.Write))
        {
            stream.SetLength(length);
        }
        return path;
    }

    [Theory]
    [InlineData(120, 0, 0, 50)]
    [InlineData(120, 2, 100, 20)]
    [InlineData(100, 1, 50, 50)]
    // The counted chunk past an exact multiple is empty and reports the file length as its offset.
    [InlineData(100, 2, 100, 0)]
    [InlineData(0, 0, 0, 0)]
    public void ChunksAreFiftyMebibytesAndTheLastTakesTheRest(long fileMiB, long index, long offsetMiB, long sizeMiB)
    {
        var path = SparseFile(fileMiB * MiB);
        try
        {
            var readChunk = typeof(ChunkedFileProcessor).GetMethod("ReadChunk", BindingFlags.NonPublic | BindingFlags.Static);
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                var args = new object[] { stream, new object(), stream.Length, index, 0L };
                var chunk = (byte[])readChunk.Invoke(null, args);
                Assert.Equal(sizeMiB * MiB, chunk.LongLength);
                Assert.Equal(offsetMiB * MiB, (long)args[4]);
            }
        }
        finally
        {
            File.Delete(path);
        }
    }

    public static IEnumerable<object[]> UploadErrors => new[]
    {
        new object[] { new ImportErrors.ImportException(), true, false },
        new object[] { new ImportErrors.ServiceException("down", null), false, true },
        new object[] { new ImportErrors.LookupException("missing"), false, true },
        new object[] { new IOException(), false, false },
    };

    [Theory]
    [MemberData(nameof(UploadErrors))]
    public void ServerRefusalsStopTheUploadAndServiceErrorsAreRetried(Exception exception, bool abort, bool transient)
    {
        Assert.Equal(abort, ChunkedFileProcessor.IsAbortException(exception));
        Assert.Equal(transient, ChunkedFileProcessor.IsTransient(exception));
    }

    [Fact]
    public void AnErrorTheExportLogsReachesTheLogFiles()
    {
        // ExportHelpers.RunSafely logs the failures it catches with Logger.Error.
        Assert.True(Logger.Error("Export failed", new IOException()).Level >= Logger.GetFileLevel());
    }

    [Fact]
    public void UploadStopsAtTheHiddenLogTextBeforeAnyChunkIsSent()
    {
        // Its first step logs a hidden string; without the payload StringResolver fails there.
        var path = SparseFile(1024);
        try
        {
            var uploader = new RecordingUploader();
            Assert.Throws<NullReferenceException>(() => ChunkedFileProcessor.ProcessFileInChunks(uploader, path, "model"));
            Assert.Empty(uploader.Offsets);
        }
        finally
        {
            File.Delete(path);
        }
    }
}

/// <summary>
/// The scene exporter's rules that run without hidden strings: what its primitive callback keeps in
/// each mode, which items count as points, and how a material batch combines placed instances.
/// </summary>
public class SceneExportTests
{
    private static Autodesk.Navisworks.Api.ModelItem Item(bool hidden, double[] triangle, params double[][] points)
    {
        var item = new Autodesk.Navisworks.Api.ModelItem { IsHidden = hidden, InstanceGuid = Guid.NewGuid() };
        item.FileCategories.Add(new Autodesk.Navisworks.Api.PropertyCategory { Name = Autodesk.Navisworks.Api.PropertyCategoryNames.Geometry });
        item.Geometry = new Autodesk.Navisworks.Api.ModelGeometry();
        if (triangle != null) item.Geometry.Triangles.Add(triangle);
        item.Geometry.Points.AddRange(points);
        return item;
    }

    [Theory]
    [InlineData(NavisworksSceneExporter.DisplayUnit.Mesh, 3, 0)]
    [InlineData(NavisworksSceneExporter.DisplayUnit.PointCloud, 2, 2)]
    public void TheCallbackKeepsTrianglesInMeshModeAndPointsInPointCloudMode(NavisworksSceneExporter.DisplayUnit mode, int vertices, int colours)
    {
        var item = Item(false, new double[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 }, new double[] { 5, 6, 7, 1, 0, 0 }, new double[] { 8, 9, 10 });
        var builder = new PrimitiveMeshBuilder { PrimitiveKind = mode };
        foreach (var fragment in Autodesk.Navisworks.Api.ComApi.ComApiBridge.ToInwOaPath(item).Fragments())
        {
            builder.ReadTransform(fragment.GetLocalToWorldMatrix());
            fragment.GenerateSimplePrimitives(Autodesk.Navisworks.Api.Interop.ComApi.nwEVertexProperty.eNORMAL | Autodesk.Navisworks.Api.Interop.ComApi.nwEVertexProperty.eCOLOR, builder);
        }
        Assert.Equal(vertices, builder.Vertices.Count);
        Assert.Equal(colours, builder.Colors.Count);
        if (mode == NavisworksSceneExporter.DisplayUnit.PointCloud)
        {
            Assert.Equal(new Vector33(5, 6, 7), builder.Vertices[0]);
            Assert.Equal(new Vector33(1, 0, 0), builder.Colors[0]);
        }
    }

    [Fact]
    public void OnlyVisiblePointItemsAddTheirPrimitives()
    {
        var root = new Autodesk.Navisworks.Api.ModelItem();
        root.AddChild(Item(false, null, new double[] { 0, 0, 0 }, new double[] { 1, 1, 1 }));
        root.AddChild(Item(true, null, new double[] { 2, 2, 2 }));
        root.AddChild(Item(false, new double[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 }));
        Assert.Equal(2L, NavisworksSceneExporter.SumPrimitiveCount(root));
    }

    [Fact]
    public void ABatchPlacesEachInstanceShiftedScaledAndYUpWithItsNodeIndex()
    {
        var part = new PrimitiveMeshBuilder();
        part.MeshBuilder.AddVertex(new Vector33(0, 0, 0));
        part.MeshBuilder.AddVertex(new Vector33(1, 0, 0));
        part.MeshBuilder.AddVertex(new Vector33(0, 1, 0));
        part.MeshBuilder.AddTriangle(0, 1, 2);
        var meshPart = new MeshPart(part);
        meshPart.Instances.Add(new PlacedInstance(Matrix4.CreateTranslation(new Vector33(10, 0, 0)), false, 4));
        meshPart.Instances.Add(new PlacedInstance(Matrix4.CreateTranslation(new Vector33(0, 0, 5)), true, 7));
        var batch = new GeometryBuilder();
        batch.faceGroups.Add(1, meshPart);
        batch.Build(new ScaledValue { Scale = 2, Info = new Vector33(1, 1, 1) });
        Assert.True(batch.completed.WaitOne(0));
        Assert.Equal(2, batch.triangleCount);
        Assert.Equal(new[] { 4, 7 }, batch.output.FaceIds);
        // First instance: (10,0,0) - (1,1,1) = (9,-1,-1), written as (y, z, x) * 2.
        Assert.Equal(new Vector33(-2, -2, 18), batch.output.Vertices[0]);
        Assert.Equal(6, batch.output.Indices.Count);
        // The mirrored instance's triangle is written with the opposite winding.
        Assert.NotEqual(batch.output.Indices[1] - batch.output.Indices[0], batch.output.Indices[4] - batch.output.Indices[3]);
    }
}

public class ArchiveReadTests
{
    // An LZMA stream (from Python's lzma, "alone" format: 5 property bytes, 8 size bytes, then data) of a text
    // with repeats, so both literals and matches are decoded.
    private const string Packed = "XQAAgAD//////////wAwmIiqAiJIvs682KzPASDdU0FTs8K+XIeqnhEUVNEq3hU/mLcO9NWeczBkAq0fs//3wkAA";

    [Fact]
    public void AnLzmaEntryDecodesToItsText()
    {
        const string text = "abcabcabcabcabcabc, the exporter writes the scene; the exporter writes the scene again.";
        var packed = Convert.FromBase64String(Packed);
        var decoder = new CryptoHeader();
        decoder.WriteBytes(packed);
        var output = new MemoryStream();
        decoder.CopyStreams(new MemoryStream(packed, 13, packed.Length - 13), output, packed.Length - 13, text.Length, null);
        Assert.Equal(text, System.Text.Encoding.ASCII.GetString(output.ToArray()));
    }

    [Fact]
    public void AnEntryAfterOneWithADataDescriptorIsFound()
    {
        // Two stored entries whose flags (8) say a 12-byte data descriptor follows the data.
        var zip = new MemoryStream();
        var writer = new BinaryWriter(zip);
        var central = new MemoryStream();
        var directory = new BinaryWriter(central);
        foreach (var (name, text) in new[] { ("a.txt", "first"), ("b.txt", "second") })
        {
            byte[] nameBytes = System.Text.Encoding.ASCII.GetBytes(name), data = System.Text.Encoding.ASCII.GetBytes(text);
            int offset = (int)zip.Position;
            writer.Write(0x04034b50); writer.Write((short)20); writer.Write((short)8); writer.Write((short)0); writer.Write(0); writer.Write(0);
            writer.Write(data.Length); writer.Write(data.Length); writer.Write((short)nameBytes.Length); writer.Write((short)0); writer.Write(nameBytes); writer.Write(data);
            writer.Write(0); writer.Write(data.Length); writer.Write(data.Length);
            directory.Write(0x02014b50); directory.Write((short)20); directory.Write((short)20); directory.Write((short)8); directory.Write((short)0); directory.Write(0); directory.Write(0);
            directory.Write(data.Length); directory.Write(data.Length); directory.Write((short)nameBytes.Length); directory.Write(0L); directory.Write(0); directory.Write(offset); directory.Write(nameBytes);
        }
        int directoryOffset = (int)zip.Position;
        writer.Write(central.ToArray());
        writer.Write(0x06054b50); writer.Write(0); writer.Write((short)2); writer.Write((short)2); writer.Write((int)central.Length); writer.Write(directoryOffset); writer.Write((short)0);
        string target = Path.GetTempFileName();
        zip.Position = 0;
        ZipExtractor.ExtractFile(zip, target, "b.txt");
        Assert.Equal("second", File.ReadAllText(target));
        File.Delete(target);
    }
}
