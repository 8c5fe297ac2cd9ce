/*
 * Stores triangle and line meshes in an archive made of an XML entry named "__params" and binary
 * chunk entries, and reads them back. On the write side the Write* methods emit XML elements that
 * point into byte ranges. The data for those ranges is appended to streams taken from an
 * ArchiveHelper.ArchiveWriter, and WriteChunkStreams then packs them with the XML into one archive
 * file. On the read side LoadMeshes parses "__params", and OpenBufferReaders turns each chunk
 * entry into a BinaryReader after undoing any delta and interleave packing. LoadInstance then
 * walks the instance nodes recursively and uses BufferAccessor to read typed arrays. The resulting
 * vertices are grouped into one MeshPrimitive per material id, and a group counter is passed by
 * ref through the whole walk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

internal sealed partial class ModelArchive
{
    /// <summary>
    /// Flushes every chunk writer before its BaseStream is cast to a MemoryStream, so data still
    /// held in a writer's buffer is in the stream when it is packed.
    /// </summary>
    public static void WriteChunkStreams(ArchiveHelper.ArchiveWriter archive, System.IO.MemoryStream parameters, string path, bool compress)
    {
        foreach (var writer in archive.Streams)
            writer.Writer.Flush();
        WriteArchive(archive.Streams.Select(chunk => (System.IO.MemoryStream)chunk.Writer.BaseStream).ToArray(), parameters, path, compress);
    }

    /// <summary>
    /// Writes the XML entry first and then one entry per chunk, in array order. The chunk number is
    /// formatted as four hex digits, so chunk 10 becomes "__chunk_000A", and that position in the
    /// array is the stream index that a "buffer" attribute refers to.
    /// </summary>
    public static void WriteArchive(System.IO.MemoryStream[] chunks, System.IO.MemoryStream parameters, string path, bool compress)
    {
        // Chooses the compressed writer with the fastest level when compress is set, and otherwise
        // the plain zip writer. Both take the path and the same boolean flag.
        ArchiveWriter writer = compress ? (ArchiveWriter)new CompressedArchiveWriter(path, true, CompressionLevel2.Fastest) : new ZipArchiveWriter(path, true);

        // The streams were just written, so their position sits at the end. Rewinding makes
        // AddEntry copy them from the first byte.
        parameters.Seek(0, System.IO.SeekOrigin.Begin);
        writer.AddEntry(parameters, "__params", true);

        for (int ii = 0; ii < chunks.Length; ++ii)
        {
            chunks[ii].Seek(0, System.IO.SeekOrigin.Begin);
            writer.AddEntry(chunks[ii], "__chunk_" + ii.ToString("X4"), true);
        }

        // Close finishes the archive, so entries added after it would not be part of the file.
        writer.Close();
    }

    /// <summary>
    /// Packs only the chunk streams, with no "__params" entry and no flush of the writers. The
    /// entry names and numbering match WriteArchive.
    /// </summary>
    public static void WriteChunkFiles(ArchiveHelper.ArchiveWriter archive, string path, bool compress)
    {
        var stream = archive.Streams.Select(chunk => (System.IO.MemoryStream)chunk.Writer.BaseStream).ToArray();
        ArchiveWriter writer = compress ? (ArchiveWriter)new CompressedArchiveWriter(path, true, CompressionLevel2.Fastest) : new ZipArchiveWriter(path, true);
        for (int ii = 0; ii < stream.Length; ++ii)
        {
            stream[ii].Seek(0, System.IO.SeekOrigin.Begin);
            writer.AddEntry(stream[ii], "__chunk_" + ii.ToString("X4"), true);
        }
        writer.Close();
    }

    /// <summary>
    /// Reads sizes only from the XML entry. Each chunk's size attribute is divided by three, so a
    /// chunk with size 300 adds 100 elements, while an instance's size is added unchanged. Chunk
    /// and instance nodes both count toward chunkCount.
    /// </summary>
    public static void CountElements(string path, out int elementCount, out int chunkCount)
    {
        var stream = ResourceLoader.ReadEntry(path, "__params");
        var doc = new XmlDocument();
        doc.Load(stream);
        stream.Close();
        elementCount = 0;
        chunkCount = 0;
        foreach (XmlNode node in doc.SelectNodes("/params/chunk"))
        {
            // int.Parse fails here if a chunk node has no size attribute, because
            // Attributes["size"] is then null.
            elementCount += int.Parse(node.Attributes["size"].Value) / 3;
            chunkCount++;
        }
        foreach (XmlNode node in doc.SelectNodes("/params/instance"))
        {
            elementCount += int.Parse(node.Attributes["size"].Value);
            chunkCount++;
        }
    }

    /// <summary>
    /// Returns the readers in chunk-node order, because BufferAccessor.StreamIndex indexes into
    /// this list. The loop stops at the first chunk whose entry cannot be read, so later chunks are
    /// not opened. If no chunk entry opens, a single entry named "individual" becomes reader 0.
    /// </summary>
    public static List<System.IO.BinaryReader> OpenBufferReaders(string path, XmlDocument parameters)
    {
        List<System.IO.BinaryReader> readers = new List<System.IO.BinaryReader>();
        foreach (XmlNode chunk in parameters.SelectNodes("params/chunk"))
        {
            // Each chunk node's name attribute gives the name of its archive entry.
            var localStream = ResourceLoader.ReadEntry(path, chunk.Attributes["name"].Value);
            if (localStream == null) break;
            // The element counts below are measured in 16-bit values. An odd trailing byte is
            // ignored.
            int shortCount = (int)localStream.Length / 2;
            var shortView = new ArchiveHelper.ChunkBuffer() { Bytes = localStream.GetBuffer() };
            var buffer = shortView.Shorts;
            // A chunk flagged meshtype holds 32-bit deltas, and a chunk flagged zip_buffer holds
            // 16-bit deltas. When both flags are set, only the 32-bit pass runs. A running sum
            // restores the values, so stored deltas 5, 2, 3 become 5, 7, 10.
            if (ArchiveHelper.HasFlag(chunk, "meshtype"))
            {
                var intView = new ArchiveHelper.ChunkBuffer() { Bytes = localStream.GetBuffer() };
                var ints = intView.Ints;
                // Runs over shortCount / 2 ints, because each int covers two 16-bit values.
                for (int i = 1; i < shortCount / 2; ++i)
                    ints[i] += ints[i - 1];
            }
            else if (ArchiveHelper.HasFlag(chunk, "zip_buffer"))
                for (int i = 1; i < shortCount; ++i)
                    buffer[i] += buffer[i - 1];
            // Undoes quarter-interleaving. The four quarters of the chunk are merged back into
            // groups of four. With eight values a0 a1 b0 b1 c0 c1 d0 d1, the buffer becomes a0 b0
            // c0 d0 a1 b1 c1 d1.
            if (ArchiveHelper.HasFlag(chunk, "deinterleave"))
            {
                // Copies the data first, because the loop writes into the same buffer it reads the
                // quarters from.
                var temporary = new short[shortCount];
                Buffer.BlockCopy(buffer, 0, temporary, 0, shortCount * 2);
                for (int i = 0; i < shortCount; i += 4)
                {
                    buffer[i] = temporary[i / 4 + 0];
                    buffer[i + 1] = temporary[i / 4 + shortCount / 4];
                    buffer[i + 2] = temporary[i / 4 + shortCount / 4 * 2];
                    buffer[i + 3] = temporary[i / 4 + shortCount / 4 * 3];
                }
            }
            readers.Add(new System.IO.BinaryReader(localStream));
        }
        if (readers.Count == 0)
        {
            var singleIndividual = ResourceLoader.ReadEntry(path, "individual");
            if (singleIndividual == null) throw new System.Exception("Invalid Instance file " + path);
            readers.Add(new System.IO.BinaryReader(singleIndividual));
        }
        return readers;
    }

    /// <summary>
    /// Returns null when the bounds attributes for the given format are missing. Version1 takes the
    /// center and radius directly from meshoffset and meshradius. Other formats take the midpoint
    /// of local_box_min and local_box_max as the center and half the largest box edge as the
    /// radius. For example, a box from (0,0,0) to (4,2,2) gives center (2,1,1) and radius 2.
    /// </summary>
    protected static BoundingSphere? ReadNodeBounds(XmlNode node, ValueFormat format)
    {
        BoundingSphere? bounds = null;
        if (format == ValueFormat.Version1)
        {
            if (node.Attributes["meshoffset"] != null)
            {
                var center = Vector3F.Parse(ArchiveHelper.GetAttribute(node, "meshoffset"));
                // The radius is parsed with the invariant culture, so a decimal point is expected
                // whatever the machine's locale.
                var radius = float.Parse(ArchiveHelper.GetAttribute(node, "meshradius"), Culture.Invariant);
                bounds = new BoundingSphere { Center = center, Radius = radius };
            }
        }
        else if (node.Attributes["local_box_min"] != null && node.Attributes["local_box_max"] != null)
        {
            var localBoxMin = Vector3F.Parse(ArchiveHelper.GetAttribute(node, "local_box_min"));
            var localBoxMax = Vector3F.Parse(ArchiveHelper.GetAttribute(node, "local_box_max"));
            var extents = localBoxMax - localBoxMin;
            bounds = new BoundingSphere
            {
                Center = (localBoxMax + localBoxMin) * 0.5f,
                Radius = (float)((Math.Max(extents.X, Math.Max(extents.Y, extents.Z))) * 0.5f),
            };
        }
        return bounds;
    }

    /// <summary>
    /// Returns null when the file does not exist, and throws when it has no "__params" entry. The
    /// meshes element's version attribute decides whether position bounds are read as Version2 or
    /// Version1. One group counter runs across all top-level instances, so group indices are unique
    /// for the whole file.
    /// </summary>
    public static List<MeshPrimitive> LoadMeshes(string path, Matrix4 transform, Action<MeshCallbackArgs> callback)
    {
        if (!File.Exists(path)) return null;
        var stream = ResourceLoader.ReadEntry(path, "__params");
        if (stream == null) throw new System.Exception("Invalid Instance file " + path);
        var doc = new XmlDocument();
        doc.Load(stream);
        // Opens the chunk readers before walking the instances, because every accessor reads from
        // them by index.
        List<System.IO.BinaryReader> readers = OpenBufferReaders(path, doc);
        List<MeshPrimitive> primitives = new List<MeshPrimitive>();
        bool isVersion2 = ArchiveHelper.GetIntAttribute(doc.SelectSingleNode("/params/meshes"), "version") == 2;
        int baseVertexId = 0;
        foreach (XmlNode node in doc.SelectNodes("/params/instance"))
            LoadInstance(node, readers, transform, callback, primitives, ref baseVertexId, isVersion2);
        // The XML stream and every reader are released only after all instances are loaded, since
        // accessors seek into the readers during the walk.
        stream.Dispose();
        foreach (System.IO.BinaryReader reader in readers)
            reader.Close();
        return primitives;
    }

    /// <summary>
    /// Succeeds only when the node has no direct chunk child and the chunk under its first
    /// _meshes/_individual child has a non-empty material attribute. That chunk is handed back so
    /// its accessors can be shared by all individual children.
    /// </summary>
    private static bool TryGetIndividualChunk(XmlNode node, out XmlNode chunkNode)
    {
        chunkNode = null;
        if (node.SelectSingleNode("chunk") == null)
        {
            var individual = node.SelectSingleNode("_meshes/_individual");
            if (individual != null)
            {
                chunkNode = individual.SelectSingleNode("chunk");
                return chunkNode != null && chunkNode.Attributes["material"] != null && chunkNode.Attributes["material"].Value != string.Empty;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads the optional trsf child. Missing attributes default to unit scale, zero translation
    /// and identity rotation, and a missing trsf gives the identity. When fromAxisAngle is set,
    /// rotate is read as an axis in XYZ plus an angle in W and is turned into the quaternion
    /// (axis·sin(W/2), cos(W/2)). Otherwise the four values are used as given.
    /// </summary>
    private static Matrix4 ReadTransform(XmlNode node, bool fromAxisAngle, out bool mirrored, out Vector3F scaleSign)
    {
        mirrored = false;
        scaleSign = new Vector3F(1, 1, 1);
        XmlNode transformNode = node.SelectSingleNode("trsf");
        if (transformNode != null)
        {
            Vector32 scale = new Vector32(1, 1, 1);
            Vector32 translation = new Vector32(0, 0, 0);
            BoundingSphere2 rotation = new BoundingSphere2(0, 0, 0, 1);
            if (transformNode.Attributes["translate"] != null)
                translation = Vector32.Parse(transformNode.Attributes["translate"].Value);
            if (transformNode.Attributes["rotate"] != null)
                rotation = BoundingSphere2.Parse(transformNode.Attributes["rotate"].Value);
            if (transformNode.Attributes["scale"] != null)
                scale = Vector32.Parse(transformNode.Attributes["scale"].Value);
            if (fromAxisAngle)
            {
                // An odd number of negative scale components marks the transform as mirrored, and
                // the scale is then made positive so the matrix keeps its handedness. For example,
                // scale (-1,2,1) gives sign (-1,1,1), mirrored true and scale (1,2,1). Scale
                // (-1,-1,1) is not mirrored and keeps its signs. A zero component gives sign 0, so
                // it never counts as mirrored.
                scaleSign = new Vector3F(Math.Sign(scale.X), Math.Sign(scale.Y), Math.Sign(scale.Z));
                mirrored = scaleSign.X * scaleSign.Y * scaleSign.Z < 0;
                if (mirrored)
                    scale = new Vector32(Math.Abs(scale.X), Math.Abs(scale.Y), Math.Abs(scale.Z));
                var halfAngle = rotation.W * 0.5;
                var sin = Math.Sin(halfAngle);
                var cos = Math.Cos(halfAngle);
                rotation = new BoundingSphere2(rotation.X * sin, rotation.Y * sin, rotation.Z * sin, cos);
            }
            // The matrix is built as scaling times rotation times translation, in that product
            // order.
            return new Matrix4(Matrix42.Scaling(scale) * Matrix42.Rotation(rotation) * Matrix42.Translation(translation));
        }
        return Matrix4.Identity();
    }

    /// <summary>
    /// Decodes the shared index and position buffers once. Every _individual child reuses them with
    /// its own transform composed on the parent's. Each child advances groupIndex by one, including
    /// children whose material attribute does not parse as an integer, which are passed to the
    /// callback but not added to primitives.
    /// </summary>
    private static void LoadIndividualMeshes(XmlNode node, BufferAccessor indexAccessor, BufferAccessor positionAccessor, List<System.IO.BinaryReader> readers, Matrix4 parentTransform, Action<MeshCallbackArgs> callback, List<MeshPrimitive> primitives, ref int groupIndex, bool isVersion2)
    {
        int[] indices = indexAccessor.ReadInt32s(readers);
        Vector3F[] positions = positionAccessor.ReadVector3s(readers);
        foreach (XmlNode child in node.SelectNodes("_meshes/_individual"))
        {
            XmlNode chunk = child.SelectSingleNode("chunk");
            int? materialId = null;
            if (chunk.Attributes["material"] != null)
            {
                int materialToFind;
                if (int.TryParse(chunk.Attributes["material"].Value, System.Globalization.NumberStyles.Integer, Culture.Invariant, out materialToFind))
                    materialId = materialToFind;
            }
            bool mirrored = false;
            Vector3F scaleSign = new Vector3F(1, 1, 1);
            // The child's transform is multiplied on the left of the parent's, so the child's
            // local transform is applied first.
            Matrix4 transform = ReadTransform(child, true, out mirrored, out scaleSign) * parentTransform;
            int[] mesh = OrderTriangles(indices, mirrored);
            Vector3F[] positionValues = TransformPositions(chunk, positionAccessor, positions, isVersion2, mirrored, scaleSign, transform);
            if (callback != null)
                RaiseMeshCallback(child, callback, groupIndex, positionValues, mesh);
            if (materialId != null)
                AddUniformIndices(materialId.Value, mesh, positionValues, primitives, false);
            ++groupIndex;
        }
    }

    /// <summary>
    /// Looks for the isImpostor attribute on the node's own chunk. If it is not there, it looks on
    /// the chunk of the node's grandparent, which is the instance that owns the _meshes/_individual
    /// child. A value greater than zero sets IsEnabled, and a missing attribute gives false.
    /// </summary>
    private static void RaiseMeshCallback(XmlNode node, Action<MeshCallbackArgs> callback, int groupIndex, Vector3F[] positions, int[] triangles)
    {
        var impostor = node.SelectSingleNode("chunk")?.SelectSingleNode("mesh_attributes")?.Attributes["isImpostor"];
        if (impostor == null)
            impostor = node.ParentNode.ParentNode.SelectSingleNode("chunk")?.SelectSingleNode("mesh_attributes")?.Attributes["isImpostor"];
        bool isImpostor = impostor != null ? 0.0 < double.Parse(impostor.Value) : false;
        MeshCallbackArgs args = new MeshCallbackArgs
        {
            GroupIndex = groupIndex,
            Positions = positions,
            Triangles = triangles,
            IsEnabled = isImpostor
        };
        callback(args);
    }

    /// <summary>
    /// Swaps the first and third index of each triangle when mirrored, which reverses the winding.
    /// For example, triangle (4,5,6) becomes (6,5,4). The index count must be a multiple of three.
    /// </summary>
    private static int[] OrderTriangles(int[] indices, bool mirrored)
    {
        int[] ordered = new int[indices.Length];
        for (int i = 0; i < indices.Length; i += 3)
        {
            ordered[i + 0] = indices[mirrored ? i + 2 : i];
            ordered[i + 1] = indices[i + 1];
            ordered[i + 2] = indices[mirrored ? i : i + 2];
        }
        return ordered;
    }

    /// <summary>
    /// Compressed positions lie in a unit range and are first scaled by the bounds radius and moved
    /// to the bounds center. If no bounds attributes are found, the result stays all zero vectors.
    /// When mirrored, the scale signs removed in ReadTransform are applied to each point before the
    /// matrix, so the geometry is still reflected.
    /// </summary>
    private static Vector3F[] TransformPositions(XmlNode node, BufferAccessor accessor, Vector3F[] positions, bool isVersion2, bool mirrored, Vector3F scaleSign, Matrix4 transform)
    {
        Vector3F[] result = new Vector3F[positions.Length];
        if (accessor.IsCompressed())
        {
            BoundingSphere? bounds = ReadNodeBounds(node, isVersion2 ? ValueFormat.Version2 : ValueFormat.Version1);
            if (bounds != null)
            {
                for (int i = 0; i < positions.Length; ++i)
                {
                    result[i] = positions[i] * bounds.Value.Radius + bounds.Value.Center;
                    if (mirrored)
                        result[i] = new Vector3F(scaleSign.X * result[i].X, scaleSign.Y * result[i].Y, scaleSign.Z * result[i].Z);
                    result[i] = transform.Transform(result[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < positions.Length; ++i)
            {
                if (mirrored)
                    result[i] = new Vector3F(scaleSign.X * positions[i].X, scaleSign.Y * positions[i].Y, scaleSign.Z * positions[i].Z);
                result[i] = transform.Transform(mirrored ? result[i] : positions[i]);
            }
        }
        return result;
    }

    /// <summary>
    /// Spreads the triangles over primitives by material, using the low 24 bits of each id, so
    /// 0x01000005 selects primitive 5. With perVertex, the material comes from each vertex and a
    /// single vertex map serves all primitives. Otherwise the material comes from each triangle,
    /// and each material has its own map, so a vertex shared by two materials is copied into both
    /// primitives. In per-triangle mode, triangles beyond the end of materials are skipped.
    /// </summary>
    private static void AddMaterialIndices(int[] materials, int[] triangles, Vector3F[] positions, List<MeshPrimitive> primitives, bool perVertex)
    {
        var vertexMap = new Dictionary<int, int>();
        var vertexMaps = new List<Dictionary<int, int>>();
        for (int i = 0; i < triangles.Length; ++i)
        {
            int triangle = i / 3;
            if (perVertex || triangle < materials.Length)
            {
                int vertex = triangles[i];
                int material = (perVertex ? materials[vertex] : materials[triangle]) & 0xffffff;
                // Grows the list with empty primitives so that the list index always equals the
                // material id.
                while (material >= primitives.Count)
                    primitives.Add(new MeshPrimitive());
                while (!perVertex && material >= vertexMaps.Count)
                    vertexMaps.Add(new Dictionary<int, int>());
                if (!perVertex)
                    vertexMap = vertexMaps[material];
                AddVertex(primitives[material], vertexMap, vertex, positions, false);
            }
        }
    }

    /// <summary>
    /// Adds the vertex to the primitive only the first time it is seen through this map. The index
    /// recorded is local to the primitive, so the same source vertex 7 might become index 0 there.
    /// Ids at or past the end of positions throw.
    /// </summary>
    private static void AddVertex(MeshPrimitive primitive, Dictionary<int, int> vertexMap, int vertex, Vector3F[] positions, bool secondary)
    {
        if (!vertexMap.ContainsKey(vertex))
        {
            if (vertex >= positions.Length) throw new System.Exception("Vertex ID invalid.");
            int index = primitive.Vertices.Count;
            primitive.Vertices.Add(positions[vertex]);
            vertexMap.Add(vertex, index);
        }
        if (secondary)
            primitive.SecondaryIndices.Add(vertexMap[vertex]);
        else
            primitive.PrimaryIndices.Add(vertexMap[vertex]);
    }

    /// <summary>
    /// Puts every vertex of the triangles into the one primitive chosen by the low 24 bits of
    /// materialId. A fresh map is used for each call, so vertices already added by earlier calls
    /// are appended again rather than shared.
    /// </summary>
    public static void AddUniformIndices(int materialId, int[] triangles, Vector3F[] positions, List<MeshPrimitive> primitives, bool secondary)
    {
        var vertexMap = new Dictionary<int, int>();
        for (int i = 0; i < triangles.Length; ++i)
        {
            int vertex = triangles[i];
            int material = materialId & 0xffffff;
            while (material >= primitives.Count)
                primitives.Add(new MeshPrimitive());
            AddVertex(primitives[material], vertexMap, vertex, positions, secondary);
        }
    }

    /// <summary>
    /// Handles three parts of an instance in order: the main chunk, then the sorted line chunk,
    /// then the nested _individual instances. When TryGetIndividualChunk succeeds, all children
    /// share the one buffer set and the instance's own trsf is not read. In every other case the
    /// instance's transform is composed onto the parent's before anything is loaded.
    /// </summary>
    private static void LoadInstance(XmlNode node, List<System.IO.BinaryReader> readers, Matrix4 transform, Action<MeshCallbackArgs> callback, List<MeshPrimitive> primitives, ref int groupIndex, bool isVersion2)
    {
        XmlNode individualChunk;
        if (TryGetIndividualChunk(node, out individualChunk))
        {
            var indexAccessor = BufferAccessor.ParseAccessor(individualChunk, "indices");
            var positionAccessor = BufferAccessor.ParseAccessor(individualChunk, "positions");
            LoadIndividualMeshes(node, indexAccessor, positionAccessor, readers, transform, callback, primitives, ref groupIndex, isVersion2);
            return;
        }

        XmlNode chunk = node.SelectSingleNode("chunk");
        bool mirrored = false;
        Vector3F scaleSign = new Vector3F(1, 1, 1);
        // The trsf is read without axis-angle conversion here. The composed transform is also what
        // the recursive call at the end passes down to the children.
        transform = ReadTransform(node, false, out mirrored, out scaleSign) * transform;

        if (chunk != null)
        {
            var indexAccessor = BufferAccessor.ParseAccessor(chunk, "indices");
            var positionAccessor = BufferAccessor.ParseAccessor(chunk, "positions");
            var materialIndexAccessor = BufferAccessor.ParseAccessor(chunk, "material_index");
            var materialIdAccessor = BufferAccessor.ParseAccessor(chunk, "material_id");
            // Decoding is skipped unless indices and positions both exist and something will use
            // them, meaning a material buffer or a callback.
            if (indexAccessor != null && positionAccessor != null && (materialIndexAccessor != null || materialIdAccessor != null || callback != null))
            {
                var triangles = OrderTriangles(indexAccessor.ReadInt32s(readers), mirrored);
                var positions = TransformPositions(chunk, positionAccessor, positionAccessor.ReadVector3s(readers), isVersion2, mirrored, scaleSign, transform);
                if (callback != null)
                    RaiseMeshCallback(node, callback, groupIndex, positions, triangles);
                // material_id holds one value per vertex and is preferred. material_index holds
                // one value per triangle and is used only when material_id is missing.
                if (materialIdAccessor != null)
                    AddMaterialIndices(materialIdAccessor.ReadInt32s(readers), triangles, positions, primitives, true);
                else if (materialIndexAccessor != null)
                    AddMaterialIndices(materialIndexAccessor.ReadInt32s(readers), triangles, positions, primitives, false);
            }
            // The group counter advances for every main chunk, even one that was skipped, so group
            // numbers follow chunk order in the file.
            ++groupIndex;
        }
        var sortedChunk = node.SelectSingleNode("chunk_sorted");
        if (sortedChunk != null)
        {
            var pieceAccessor = BufferAccessor.ParseAccessor(sortedChunk, "piece_index");
            var sortedPositionAccessor = BufferAccessor.ParseAccessor(sortedChunk, "positions");
            if (sortedPositionAccessor != null && pieceAccessor != null)
            {
                // Line positions are transformed without mirroring, because segments have no
                // winding to preserve.
                var linePositions = TransformPositions(sortedChunk, sortedPositionAccessor, sortedPositionAccessor.ReadVector3s(readers), isVersion2, false, scaleSign, transform);
                if (callback != null)
                {
                    var args = new MeshCallbackArgs
                    {
                        GroupIndex = groupIndex,
                        Positions = linePositions,
                        PermutationIndices = Enumerable.Range(0, linePositions.Length).ToArray()
                    };
                    callback(args);
                }
                if (pieceAccessor != null)
                {
                    // Piece i is the segment made of positions 2i and 2i+1, so there must be at
                    // least twice as many positions as pieces. Each segment is appended as two new
                    // vertices and stored as a pair in SecondaryIndices, without any vertex
                    // sharing.
                    int[] pieces = pieceAccessor.ReadInt32s(readers);
                    for (int i = 0; i < pieces.Length; ++i)
                    {
                        int material = pieces[i] & 0xffffff;
                        while (material >= primitives.Count) primitives.Add(new MeshPrimitive());
                        var primitive = primitives[material];
                        primitive.Vertices.Add(linePositions[i + i + 0]);
                        primitive.Vertices.Add(linePositions[i + i + 1]);
                        primitive.SecondaryIndices.Add(primitive.Vertices.Count - 2);
                        primitive.SecondaryIndices.Add(primitive.Vertices.Count - 1);
                    }
                }
            }
            ++groupIndex;
        }
        foreach (XmlNode child in node.SelectNodes("_meshes/_individual"))
            LoadInstance(child, readers, transform, callback, primitives, ref groupIndex, isVersion2);
    }

    /// <summary>
    /// Opens a chunk element, writes an indexed triangle buffer and then a float position buffer,
    /// and closes the chunk inside the positions block. A quad face is split into the triangles
    /// (0,1,2) and (2,3,0).
    /// </summary>
    public static void WriteMeshNode(XmlWriter writer, ArchiveHelper.ArchiveWriter archive, AnimationClip clip, int meshCount)
    {
        writer.WriteStartElement("chunk");
        writer.WriteAttributeString("mesh_type", "indexed");
        writer.WriteAttributeString("mesh_count", meshCount.ToString());
        var indices = new List<int>();
        foreach (var face in clip.Faces())
        {
            indices.Add(face.Index0());
            indices.Add(face.Index1());
            indices.Add(face.Index2());
            if (!face.IsQuad())
                continue;
            indices.Add(face.Index2());
            indices.Add(face.Index3());
            indices.Add(face.Index0());
        }
        writer.WriteStartElement("indices");
        ArchiveHelper.WriteIndices(writer, archive, false, indices.ToArray(), false, true);
        writer.WriteEndElement();
        writer.WriteStartElement("positions");
        {
            // Reserves 12 bytes per vertex, one 4-byte float each for X, Y and Z. The bytes are
            // written to the stream that GetStream looks up for this offset.
            int offset = archive.Allocate(clip.VertexCount() * 12, ArchiveHelper.ChunkElementType.Default);
            ArchiveHelper.WriteBufferAttributes(writer, archive, clip.VertexCount(), "float3", offset, 12);
            foreach (Vector32 position in clip.Positions())
            {
                archive.GetStream(offset).Writer.Write((float)position.X);
                archive.GetStream(offset).Writer.Write((float)position.Y);
                archive.GetStream(offset).Writer.Write((float)position.Z);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// A zero translation produces no element at all. Otherwise the three components are written
    /// separated by spaces, using the invariant culture.
    /// </summary>
    public static void WriteTranslation(XmlWriter writer, Vector3F translation)
    {
        if (translation.Length() == 0) return;
        writer.WriteStartElement("trsf");
        writer.WriteAttributeString("translate", translation.X.ToString(Culture.Invariant) + ' ' + translation.Y.ToString(Culture.Invariant) + ' ' + translation.Z.ToString(Culture.Invariant));
        writer.WriteEndElement();
    }

    /// <summary>
    /// Splits an affine matrix into scale, translation and axis-angle rotation. The scale is the
    /// length of each row of the upper 3x3 part. A negative determinant flips the sign of the third
    /// scale, so a reflection is stored as a negative Z scale. The scale attribute is written only
    /// when some factor differs from 1 by more than 1e-6.
    /// </summary>
    public static void WriteTransformAttributes(XmlWriter writer, Matrix42 matrix)
    {
        // Translation is read from the fourth row, M41 to M43.
        var translation = new Vector3F((float)matrix.M41, (float)matrix.M42, (float)matrix.M43);
        writer.WriteStartElement("trsf");
        var m = new Vector32(matrix.M11, matrix.M12, matrix.M13);
        var v0 = m.Length();
        m = new Vector32(matrix.M21, matrix.M22, matrix.M23);
        var v1 = m.Length();
        m = new Vector32(matrix.M31, matrix.M32, matrix.M33);
        var v2 = m.Length();
        if (matrix.Determinant() < 0)
            v2 = -v2;
        if (System.Math.Max(System.Math.Abs(v0 - 1), System.Math.Max(System.Math.Abs(v1 - 1), System.Math.Abs(v2 - 1))) > 0.000001)
            writer.WriteAttributeString("scale", v0.ToString(Culture.Invariant) + ' ' + v1.ToString(Culture.Invariant) + ' ' + v2.ToString(Culture.Invariant));
        writer.WriteAttributeString("translate", translation.X.ToString(Culture.Invariant) + ' ' + translation.Y.ToString(Culture.Invariant) + ' ' + translation.Z.ToString(Culture.Invariant));
        // Dividing each row by its scale leaves a pure rotation. A scale of zero would divide by
        // zero here.
        matrix = Matrix42.Scaling(1 / v0, 1 / v1, 1 / v2) * matrix;
        // Builds a quaternion from the trace or from the largest diagonal entry, so that s never
        // becomes very small. For the identity matrix the trace is 3, which gives s = 4 and w = 1.
        var trace = matrix.M11 + matrix.M22 + matrix.M33;
        double s, x, y, z, w;
        if (trace > 0)
        {
            s = System.Math.Sqrt(trace + 1) * 2;
            w = 0.25 * s;
            x = (matrix.M23 - matrix.M32) / s;
            y = (matrix.M31 - matrix.M13) / s;
            z = (matrix.M12 - matrix.M21) / s;
        }
        else if ((matrix.M11 > matrix.M22) && (matrix.M11 > matrix.M33))
        {
            s = System.Math.Sqrt(1d + matrix.M11 - matrix.M22 - matrix.M33) * 2d;
            w = (matrix.M23 - matrix.M32) / s;
            x = 0.25 * s;
            y = (matrix.M21 + matrix.M12) / s;
            z = (matrix.M31 + matrix.M13) / s;
        }
        else if (matrix.M22 > matrix.M33)
        {
            s = System.Math.Sqrt(1d + matrix.M22 - matrix.M11 - matrix.M33) * 2d;
            w = (matrix.M31 - matrix.M13) / s;
            x = (matrix.M21 + matrix.M12) / s;
            y = 0.25 * s;
            z = (matrix.M32 + matrix.M23) / s;
        }
        else
        {
            s = System.Math.Sqrt(1d + matrix.M33 - matrix.M11 - matrix.M22) * 2d;
            w = (matrix.M12 - matrix.M21) / s;
            x = (matrix.M31 + matrix.M13) / s;
            y = (matrix.M32 + matrix.M23) / s;
            z = 0.25 * s;
        }
        // Converts the quaternion to an axis and an angle in radians. When w is 1, the rotation is
        // the identity and sinHalf is 0, so no rotate attribute is written.
        double angle = 2 * System.Math.Acos(w);
        double sinHalf = System.Math.Sqrt(1 - w * w);
        if (sinHalf != 0)
        {
            var axis = new Vector32(x / sinHalf, y / sinHalf, z / sinHalf);
            writer.WriteAttributeString("rotate", axis.X.ToString(Culture.Invariant) + ' ' + axis.Y.ToString(Culture.Invariant) + ' ' + axis.Z.ToString(Culture.Invariant) + ' ' + angle.ToString(Culture.Invariant));
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Reserves 4 bytes per index and writes each one as a 32-bit unsigned value, in list order.
    /// </summary>
    public static void WriteIndexBuffer(XmlWriter writer, ArchiveHelper.ArchiveWriter archive, List<uint> indices)
    {
        uint value;
        writer.WriteStartElement("indices");
        int offset = archive.Allocate(indices.Count * 4, ArchiveHelper.ChunkElementType.UInt32);
        ArchiveHelper.WriteBufferAttributes(writer, archive, indices.Count, "uint32", offset, 12);
        foreach (uint index in indices)
        {
            value = index;
            archive.GetStream(offset).Writer.Write(value);
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Reserves 12 bytes per position and writes X, Y and Z as three floats.
    /// </summary>
    public static void WritePositionBuffer(XmlWriter writer, ArchiveHelper.ArchiveWriter archive, List<Vector3F> positions)
    {
        Vector3F value;
        writer.WriteStartElement("positions");
        int offset = archive.Allocate(positions.Count * 12, ArchiveHelper.ChunkElementType.Float3);
        ArchiveHelper.WriteBufferAttributes(writer, archive, positions.Count, "float3", offset, 12);
        foreach (Vector3F position in positions)
        {
            value = position;
            archive.GetStream(offset).Writer.Write(value.X);
            archive.GetStream(offset).Writer.Write(value.Y);
            archive.GetStream(offset).Writer.Write(value.Z);
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Computes a bounding sphere from the box and the points, and writes it together with a padded
    /// box. When the radius is below 100, "r" is appended to the caller's format string and the
    /// padding shrinks from 0.005 to 0.0005. The caller sees the changed format through ref.
    /// </summary>
    public static void WriteBoundsAttributes(XmlWriter writer, Vector3F[] positions, ref string format, out Vector3F boxMin, out Vector3F boxMax)
    {
        var box = new BoundingBox2();
        box.AddPoints(positions);
        BoundingSphere sphere = BoundsHelper.ComputeSphere(box, positions);
        Vector3F padding = new Vector3F(0.005f, 0.005f, 0.005f);
        if (sphere.Radius < 100)
        {
            format = format + "r";
            padding *= 0.1f;
        }
        writer.WriteAttributeString("meshoffset", ArchiveHelper.FormatVector(sphere.Center, "f7"));
        writer.WriteAttributeString("meshradius", sphere.Radius.ToString(format, ArchiveHelper.NumberFormat));
        var str1 = ArchiveHelper.FormatVector(box.Min.ToVector3F() - padding, format);
        var str2 = ArchiveHelper.FormatVector(box.Max.ToVector3F() + padding, format);
        // The returned box is parsed back from the formatted text. That way it equals exactly the
        // values stored in local_box_min and local_box_max, after rounding.
        boxMin = ArchiveHelper.ParseVector(str1);
        boxMax = ArchiveHelper.ParseVector(str2);
        writer.WriteAttributeString("local_box_min", str1);
        writer.WriteAttributeString("local_box_max", str2);
    }

    /// <summary>
    /// Turns per-triangle group ids into per-vertex ids and writes them as material_id. Every
    /// vertex of a triangle gets that triangle's group, and a vertex shared by several triangles
    /// keeps the group of the last one. Vertices used by no triangle keep 0.
    /// </summary>
    public static void WriteVertexGroups(XmlWriter writer, ArchiveHelper.ArchiveWriter archive, MeshSource mesh)
    {
        if (mesh.GroupIds != null)
        {
            int[] vertexGroups = new int[mesh.Positions.Length];
            for (int i = 0; i < mesh.GroupIds.Length; ++i)
            {
                int group = mesh.GroupIds[i];
                vertexGroups[mesh.Indices[i * 3 + 0]] = group;
                vertexGroups[mesh.Indices[i * 3 + 1]] = group;
                vertexGroups[mesh.Indices[i * 3 + 2]] = group;
            }
            writer.WriteStartElement("material_id");
            ArchiveHelper.WriteIndices(writer, archive, false, vertexGroups, false, true);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes each position as four 16-bit values: the high bits of X, Y and Z, then a fourth
    /// value. That fourth value holds the low position bits, two quantized normal components and a
    /// flag for a negative normal Z. Meshes whose half extent is below 80 use encoding 1, with
    /// 17-bit positions and 6-bit normal components. Larger meshes use encoding 2, with 19-bit
    /// positions and 3-bit normal components.
    /// </summary>
    public static void WriteNormalBuffer(XmlWriter writer, ArchiveHelper.ArchiveWriter archive, MeshSource mesh, Vector3F boxMin, Vector3F boxMax)
    {
        writer.WriteStartElement("positions");
        bool hasNormals = mesh.Normals != null;
        writer.WriteAttributeString("smooth_normals", hasNormals.ToString());
        Vector3F extent = boxMax - boxMin;
        float halfExtent = System.Math.Max(extent.X, System.Math.Max(extent.Y, extent.Z)) * 0.5f;
        int encoding = halfExtent < 80f ? 1 : 2;
        writer.WriteAttributeString("element_size", encoding == 1 ? "A_16" : "A_32");
        int offset = archive.Allocate(mesh.Positions.Length * 8, ArchiveHelper.ChunkElementType.Half4);
        ArchiveHelper.WriteBufferAttributes(writer, archive, mesh.Positions.Length, "half4", offset, 12);
        Vector3F center = (boxMax + boxMin) * 0.5f;
        int bits = encoding == 1 ? 17 : 19;
        int shift = encoding == 1 ? 1 : 3;
        float normalScale = encoding == 1 ? 31.5f : 3.5f;
        // Smaller meshes use a coarser grid step. A half extent above 32 gives step 1, above 8
        // gives step 2, and otherwise step 4. Since the scale divides by the step and the result
        // is multiplied back by it, the range still reaches the full signed width.
        int step = halfExtent > 32f ? 1 : halfExtent > 8f ? 2 : 4;
        // The shift binds looser than the subtraction, so this is 2^(bits-1) - 1. For 17 bits that
        // gives 65535, and a point at the far edge of the box maps to ±65535.
        float scale = ((1 << bits - 1) - 1) / (halfExtent * step);
        for (int i = 0; i < mesh.Positions.Length; ++i)
        {
            Vector3F scaled = (mesh.Positions[i] - center) * scale;
            int x = (int)System.Math.Round(scaled.X) * step;
            int y = (int)System.Math.Round(scaled.Y) * step;
            int z = (int)System.Math.Round(scaled.Z) * step;
            // The value shifted right by 1 or 3 bits fits a short, and the bits shifted out are
            // carried in the fourth value.
            archive.GetStream(offset).Writer.Write((short)System.Math.Min(32767, System.Math.Max(-32768, x >> shift)));
            archive.GetStream(offset).Writer.Write((short)System.Math.Min(32767, System.Math.Max(-32768, y >> shift)));
            archive.GetStream(offset).Writer.Write((short)System.Math.Min(32767, System.Math.Max(-32768, z >> shift)));
            Vector3F normal = Vector3F.Zero();
            // Maps each normal component from the range -1..1 to 0..2·normalScale. A zero or
            // missing normal stays at zero.
            if (hasNormals && mesh.Normals[i] != Vector3F.Zero())
                normal = Vector3F.Normalize(mesh.Normals[i]) * normalScale + normalScale;
            int packed = 0;
            if (encoding == 1)
            {
                int nx = (int)System.Math.Round(normal.X);
                int ny = (int)System.Math.Round(normal.Y);
                // Encoding 1 layout: bit 0 is the low X bit, bits 1 to 6 hold the normal X, bit 7
                // is the low Y bit, bits 8 to 13 hold the normal Y, bit 14 flags a negative normal
                // Z, and bit 15 is the low Z bit. For example, normal (1,0,0) maps to (63, 31.5,
                // 31.5), which stores 63, then 32, then no flag. This is the layout ReadVector3s
                // and ReadNormals decode when PackingBits is 17.
                packed = (x & 1) + (nx << 1);
                packed += (y & 1) << 7 | ny << 8;
                packed += (normal.Z < 31.5 & hasNormals ? 1 : 0) << 14 | (z & 1) << 15;
                archive.GetStream(offset).Writer.Write((short)packed);
            }
            else if (encoding == 2)
            {
                int nx = (int)System.Math.Round(normal.X);
                int ny = (int)System.Math.Round(normal.Y);
                // Encoding 2 layout: bit 0 and bits 9 to 10 hold the low three Y bits, bits 1 to 3
                // hold the low three X bits, bits 4 to 6 hold the normal X, bits 7 to 8 and bit 15
                // hold the low three Z bits, bits 11 to 13 hold the normal Y, and bit 14 is the
                // negative Z flag. ReadVector3s uses this layout when PackingBits is 19.
                packed = (y & 1) + ((x & 7) << 1);
                packed += nx << 4 | (z & 3) << 7 | (y & 7) >> 1 << 9;
                packed += ny << 11;
                packed += (normal.Z < 3.5 & hasNormals ? 1 : 0) << 14 | (z >> 2 & 1) << 15;
                archive.GetStream(offset).Writer.Write((short)packed);
            }
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Quantizes positions relative to the box center into four 16-bit values per point, and writes
    /// no normal data. Large boxes use a 21-bit high-precision path. Small boxes use plain 16-bit
    /// values with their low bits cleared.
    /// </summary>
    public static void WriteCompressedNormals(XmlWriter writer, ArchiveHelper.ArchiveWriter archive, PositionSource source, Vector3F boxMin, Vector3F boxMax)
    {
        writer.WriteStartElement("positions");
        int offset = archive.Allocate(source.Positions.Length * 8, ArchiveHelper.ChunkElementType.Half4);
        ArchiveHelper.WriteBufferAttributes(writer, archive, source.Positions.Length, "half4", offset, 12);
        short mask = 0;
        float tolerance = 0.8e-3f;
        Vector3F extent = boxMax - boxMin;
        float halfExtent = System.Math.Max(extent.X, System.Math.Max(extent.Y, extent.Z)) * 0.5f;
        Vector3F center = (boxMax + boxMin) * 0.5f;
        int bits;
        // Doubles the mask (0, 1, 3, 7, 15, …) while the step it stands for stays below the
        // tolerance. For a half extent of 1 the loop stops at 15, because 15·2/32767 is about
        // 9.2e-4, so the low three bits are cleared. A mask of 1 means even one unit is too
        // coarse, which happens once the half extent is about 13.1 or more.
        for (bits = 0; bits < 15 && mask * halfExtent / 32767f * 2f < tolerance; mask = (short)(mask * 2 + 1), ++bits) ;
        bool highPrecision = mask == 1;
        // Shifting right by one before inverting keeps the last mask whose step stayed below the
        // tolerance. A final mask of 15 becomes ~7.
        mask = (short)~(mask >> 1);
        for (int i = 0; i < source.Positions.Length; ++i)
        {
            if (highPrecision)
            {
                // Scales to ±1048575 and truncates rather than rounds. The top bits go into three
                // shorts, and the low five bits of each axis go into bits 1 to 5, 6 to 10 and 11
                // to 15 of the fourth short.
                Vector3F scaled = (source.Positions[i] - center) * (1f / halfExtent) * 1048575f;
                int x = (int)scaled.X;
                int y = (int)scaled.Y;
                int z = (int)scaled.Z;
                archive.GetStream(offset).Writer.Write((short)System.Math.Min(32767, System.Math.Max(-32768, x >> 5)));
                archive.GetStream(offset).Writer.Write((short)System.Math.Min(32767, System.Math.Max(-32768, y >> 5)));
                archive.GetStream(offset).Writer.Write((short)System.Math.Min(32767, System.Math.Max(-32768, z >> 5)));
                int lowX = (x & 31) << 1;
                int lowY = (y & 31) << 6;
                int lowZ = (z & 31) << 11;
                archive.GetStream(offset).Writer.Write(System.Math.Min((short)32767, System.Math.Max((short)(-32768), (short)(lowX | lowY | lowZ))));
            }
            else
            {
                // Scales to ±32767, truncates and clears the low bits with the mask. The fourth
                // short is written as zero.
                Vector3F scaled = (source.Positions[i] - center) * 32767f * (1f / halfExtent);
                int x = (int)scaled.X;
                int y = (int)scaled.Y;
                int z = (int)scaled.Z;
                x &= mask;
                y &= mask;
                z &= mask;
                archive.GetStream(offset).Writer.Write((short)System.Math.Min(32767, System.Math.Max(-32768, x)));
                archive.GetStream(offset).Writer.Write((short)System.Math.Min(32767, System.Math.Max(-32768, y)));
                archive.GetStream(offset).Writer.Write((short)System.Math.Min(32767, System.Math.Max(-32768, z)));
                archive.GetStream(offset).Writer.Write((short)0);
            }
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Describes one typed array stored at a byte offset in one of the opened chunk readers, as
    /// parsed from an XML element. Each read method checks the range and seeks to the offset before
    /// reading, so calls on the same reader may come in any order.
    /// </summary>
    protected sealed class BufferAccessor
    {
        /// <summary>
        /// Taken from element_size and set to 16 when that attribute is missing. It selects how
        /// many bits the half4 position and normal decoding uses.
        /// </summary>
        public int PackingBits;
        public int ByteOffset;
        public int ElementCount;
        /// <summary>
        /// An index into the reader list from OpenBufferReaders, not into the archive's entry
        /// names.
        /// </summary>
        public int StreamIndex;
        public string ElementType;
        /// <summary>
        /// Treats formats containing "10", "float4" or "half4" as compressed. Their positions are
        /// normalized and need the node's bounds to be scaled back.
        /// </summary>
        public bool IsCompressed()
        {
            if (ElementType.Contains("10"))
                return true;
            return (ElementType.Contains("float4") || ElementType.Contains("half4"));
        }
        /// <summary>
        /// Uses the byte size of one element for each known format, and 1 for unknown formats. It
        /// throws unless the whole range from ByteOffset fits in the stream. The product is
        /// computed as a long, so a large count cannot overflow int.
        /// </summary>
        private void CheckRange(System.IO.BinaryReader reader)
        {
            long size;
            switch (ElementType)
            {
                case "uint16":
                case "sint16":
                    size = 2;
                    break;
                case "int32":
                case "uint32":
                    size = 4;
                    break;
                case "float2":
                case "half4":
                case "float4":
                    size = 8;
                    break;
                case "float3":
                    size = 12;
                    break;
                default:
                    size = 1;
                    break;
            }
            long length = reader.BaseStream.Length;
            if (ElementCount < 0 || ByteOffset < 0 || ByteOffset > length || ElementCount * size > length - ByteOffset)
                throw new System.Exception("Buffer range invalid.");
        }
        private static string GetAttributeOrEmpty(XmlNode node, string name)
        {
            return node.Attributes[name] != null
                ? node.Attributes[name].Value
                : string.Empty;
        }
        /// <summary>
        /// Returns null when the named child is missing. The buffer attribute is either
        /// "stream:offset", so "2:128" selects reader 2 at byte 128, or a plain offset into reader
        /// 0. A missing or unparsable offset leaves ByteOffset at 0, while count is required.
        /// </summary>
        public static BufferAccessor ParseAccessor(XmlNode parent, string name)
        {
            XmlNode node = parent.SelectSingleNode(name);
            if (node == null) return null;
            BufferAccessor accessor = new BufferAccessor
            {
                PackingBits = node.Attributes["element_size"] != null ? int.Parse(node.Attributes["element_size"].Value) : 16,
            };
            string location = GetAttributeOrEmpty(node, "buffer");
            int separator = location.IndexOf(":");
            if (separator >= 0)
            {
                accessor.StreamIndex = int.Parse(location.Substring(0, separator));
                int.TryParse(location.Substring(separator + 1), System.Globalization.NumberStyles.Integer, Culture.Invariant, out accessor.ByteOffset);
            }
            else
            {
                accessor.StreamIndex = 0;
                int.TryParse(location, System.Globalization.NumberStyles.Integer, Culture.Invariant, out accessor.ByteOffset);
            }
            accessor.ElementCount = int.Parse(node.Attributes["count"].Value);
            accessor.ElementType = GetAttributeOrEmpty(node, "format");
            return accessor;
        }
        public ushort[] ReadUInt16s(List<System.IO.BinaryReader> readers)
        {
            var reader = readers[StreamIndex];
            CheckRange(reader);
            reader.BaseStream.Seek(ByteOffset, System.IO.SeekOrigin.Begin);
            var values = new ushort[ElementCount];
            switch (ElementType)
            {
                case "uint16":
                    {
                        for (int i = 0; i < ElementCount; ++i)
                            values[i] = reader.ReadUInt16();
                        break;
                    }
                default:
                    throw new System.Exception("Unknown element format " + ElementType);
            }
            return values;
        }
        /// <summary>
        /// For half4 and float4 the result holds four shorts per element, so its length is four
        /// times ElementCount.
        /// </summary>
        public short[] ReadInt16s(List<System.IO.BinaryReader> readers)
        {
            var reader = readers[StreamIndex];
            CheckRange(reader);
            reader.BaseStream.Seek(ByteOffset, System.IO.SeekOrigin.Begin);
            short[] values;
            switch (ElementType)
            {
                case "sint16":
                    {
                        values = new short[ElementCount];
                        for (int i = 0; i < ElementCount; ++i)
                            values[i] = reader.ReadInt16();
                        break;
                    }
                case "half4":
                case "float4":
                    {
                        values = new short[ElementCount * 4];
                        for (int i = 0; i < ElementCount * 4; ++i)
                            values[i] = reader.ReadInt16();
                        break;
                    }
                default:
                    throw new System.Exception("Unknown element format " + ElementType);
            }
            return values;
        }
        public uint[] ReadUInt32s(List<System.IO.BinaryReader> readers)
        {
            var reader = readers[StreamIndex];
            CheckRange(reader);
            reader.BaseStream.Seek(ByteOffset, System.IO.SeekOrigin.Begin);
            var values = new uint[ElementCount];
            switch (ElementType)
            {
                case "uint32":
                    {
                        for (int i = 0; i < ElementCount; ++i)
                            values[i] = reader.ReadUInt32();
                        break;
                    }
                default:
                    throw new System.Exception("Unknown element format " + ElementType);
            }
            return values;
        }
        /// <summary>
        /// Widens 16-bit formats to int. uint32 values above int.MaxValue come out negative,
        /// because they are read as signed values.
        /// </summary>
        public int[] ReadInt32s(List<System.IO.BinaryReader> readers)
        {
            var reader = readers[StreamIndex];
            CheckRange(reader);
            reader.BaseStream.Seek(ByteOffset, System.IO.SeekOrigin.Begin);
            var values = new int[ElementCount];
            switch (ElementType)
            {
                case "int32":
                case "uint32":
                    {
                        for (int i = 0; i < ElementCount; ++i)
                            values[i] = reader.ReadInt32();
                        break;
                    }
                case "sint16":
                    {
                        for (int i = 0; i < ElementCount; ++i)
                            values[i] = reader.ReadInt16();
                        break;
                    }
                case "uint16":
                    {
                        for (int i = 0; i < ElementCount; ++i)
                            values[i] = reader.ReadUInt16();
                        break;
                    }
                default:
                    throw new System.Exception("Unknown element format " + ElementType);
            }
            return values;
        }
        public Vector2F[] ReadVector2s(List<System.IO.BinaryReader> readers)
        {
            var reader = readers[StreamIndex];
            // Only float2 is accepted, and the format is checked before the range.
            if (ElementType != "float2") throw new System.Exception("Unknown element format " + ElementType);
            CheckRange(reader);
            reader.BaseStream.Seek(ByteOffset, System.IO.SeekOrigin.Begin);
            var values = new Vector2F[ElementCount];
            for (int i = 0; i < ElementCount; ++i)
                values[i] = new Vector2F(reader.ReadSingle(), reader.ReadSingle());
            return values;
        }
        public Vector3F[] ReadVector3s(List<System.IO.BinaryReader> readers)
        {
            var reader = readers[StreamIndex];
            CheckRange(reader);
            reader.BaseStream.Seek(ByteOffset, System.IO.SeekOrigin.Begin);
            var values = new Vector3F[ElementCount];
            switch (ElementType)
            {
                case "float3":
                    {
                        for (int i = 0; i < ElementCount; ++i)
                            values[i] = new Vector3F(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
                        break;
                    }
                case "half4":
                    {
                        // The divisor matches the packed width: 0x3ffff for 19 bits, 0xffff for 17
                        // bits, and 0x7fff otherwise. Decoded values therefore fall roughly in
                        // -1..1, which TransformPositions expands using the bounds.
                        int scale = PackingBits == 19 ? 0x3ffff : PackingBits == 17 ? 0xffff : 0x7fff;
                        float inverted_scale = 1.0f / scale;
                        for (int i = 0; i < ElementCount; ++i)
                        {
                            var x = reader.ReadInt16();
                            var y = reader.ReadInt16();
                            var z = reader.ReadInt16();
                            var extra = reader.ReadInt16();
                            // Rebuilds the full-width coordinate by shifting the stored short left
                            // and filling in the low bits from the fourth short, following the
                            // layouts written by WriteNormalBuffer.
                            if (PackingBits == 19)
                                values[i] = new Vector3F((x << 3) | (extra >> 1 & 7), (y << 3) | ((extra >> 8 & 6) | (extra & 1)), (z << 3) | (((extra >> 13 & 4) | (extra >> 7 & 3))));
                            else if (PackingBits == 17)
                                values[i] = new Vector3F((x << 1) | (extra & 1), (y << 1) | (extra >> 7 & 1), (z << 1) | (extra >> 15 & 1));
                            else
                                values[i] = new Vector3F(x, y, z);
                            values[i] *= inverted_scale;
                        }
                        break;
                    }
                default:
                    throw new System.Exception("Unknown element format " + ElementType);
            }
            return values;
        }
        /// <summary>
        /// Reads only the fourth short of each half4 element, skipping the 6 bytes of X, Y and Z.
        /// Two stored components become the normal's X and Y, and Z is rebuilt from unit length.
        /// </summary>
        public Vector3F[] ReadNormals(List<System.IO.BinaryReader> readers)
        {
            var reader = readers[StreamIndex];
            CheckRange(reader);
            reader.BaseStream.Seek(ByteOffset, System.IO.SeekOrigin.Begin);
            var values = new Vector3F[ElementCount];
            switch (ElementType)
            {
                case "half4":
                    {
                        for (int i = 0; i < ElementCount; ++i)
                        {
                            reader.ReadInt32();
                            reader.ReadInt16();
                            var packed = reader.ReadInt16();
                            Vector3F normal;
                            // The number of bits and their positions depend on PackingBits: 7 bits
                            // at offsets 0 and 7 for 16, 6 bits at offsets 1 and 8 for 17, and 3
                            // bits at offsets 4 and 11 otherwise. Each is mapped back to -1..1.
                            if (PackingBits == 16)
                                normal = new Vector3F((packed >> 0 & 127) / 63.5f - 1,
                                    (packed >> 7 & 127) / 63.5f - 1, 0);
                            else if (PackingBits == 17)
                                normal = new Vector3F((packed >> 1 & 63) / 31.5f - 1,
                                    (packed >> 8 & 63) / 31.5f - 1, 0);
                            else
                                normal = new Vector3F((packed >> 4 & 7) / 3.5f - 1,
                                    (packed >> 11 & 7) / 3.5f - 1, 0);
                            // If X and Y already reach unit length, the vector is normalized with
                            // Z = 0. Otherwise Z is set to the square root of the remainder and
                            // negated when bit 14 is set. The example (63, 32) from the writer
                            // decodes to about (1, 0.016), with a squared length of about 1.0003,
                            // so it is normalized.
                            var dot = Vector3F.Dot(normal, normal);
                            if (dot >= 1f)
                                normal.Normalize();
                            else
                                normal.Z = (float)System.Math.Sqrt(1 - dot) * ((packed & 0x4000) != 0 ? -1 : 1);
                            values[i] = normal;
                        }
                        break;
                    }
                default:
                    throw new System.Exception("Unknown element format " + ElementType);
            }
            return values;
        }
    }

    /// <summary>
    /// One output primitive per material id. The indices point into this primitive's own Vertices
    /// list.
    /// </summary>
    public sealed class MeshPrimitive
    {
        /// <summary>
        /// Triangle indices, in groups of three.
        /// </summary>
        public List<int> PrimaryIndices = new List<int>();
        /// <summary>
        /// Index pairs for the segments of sorted line chunks. AddUniformIndices also appends here
        /// when secondary is set.
        /// </summary>
        public List<int> SecondaryIndices = new List<int>();
        public List<Vector3F> Vertices = new List<Vector3F>();
    }

    public sealed class MeshCallbackArgs
    {
        /// <summary>
        /// Counts main chunks, sorted chunks and individual children in load order, across the
        /// whole file.
        /// </summary>
        public int GroupIndex;
        public Vector3F[] Positions;
        /// <summary>
        /// Null for sorted line chunks, which set PermutationIndices instead.
        /// </summary>
        public int[] Triangles;
        /// <summary>
        /// Set only for sorted line chunks, as the identity order 0 to n-1 over their positions.
        /// </summary>
        public int[] PermutationIndices;
        /// <summary>
        /// Holds the isImpostor result from RaiseMeshCallback, and is false for sorted line chunks.
        /// </summary>
        public bool IsEnabled;
    }
}
