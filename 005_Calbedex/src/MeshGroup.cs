/// <summary>
/// Collects geometry per named layer and exports it. PrimitiveGroups hold vertex lists with
/// triangle indices and per-triangle material numbers. Batches hold transformed vertices with one
/// flag per vertex, and a non-empty Primitives list makes a layer's groups be written once per
/// primitive with that primitive's transform. Callers fill groups through FindOrAddGroup and
/// AppendMesh, and batches through FindBatchWithRoom and AddItems, in a dictionary keyed by layer
/// name. SaveToFile writes that dictionary as an indented ASCII XML document built by
/// ExportContext.WriteBody, with binary buffers collected in an ArchiveWriter, while static helpers
/// over the same dictionary give bounds, a first vertex and vertex, triangle and strip-pair counts.
/// </summary>
internal sealed class MeshGroup {
    /// <summary>
    /// MergeByMaterial overwrites this with the dictionary key, and WriteBody uses it as the base
    /// of each written element name.
    /// </summary>
    public string Name;
    /// <summary>
    /// Its line width and masked colors form the MergeByMaterial key, so layers whose styles give
    /// the same key are merged into one.
    /// </summary>
    public readonly ColorStyle Material;
    /// <summary>
    /// When non-empty, the layer's groups are not merged or written as plain meshes but repeated
    /// once per primitive by WriteVertexLayouts; HasPrimitives tests this.
    /// </summary>
    public System.Collections.Generic.List<bsc.Primitive> Primitives = new System.Collections.Generic.List<bsc.Primitive>();
    public System.Collections.Generic.List<MeshGroup.PrimitiveGroup> PrimitiveGroups = new System.Collections.Generic.List<MeshGroup.PrimitiveGroup>();
    public System.Collections.Generic.List<MeshGroup.PrimitiveBatch> Batches = new System.Collections.Generic.List<MeshGroup.PrimitiveBatch>();
    public MeshGroup(string layerName, ColorStyle color) {
        this.Name = layerName;
        this.Material = color;
    }
    public MeshGroup(ColorStyle color) {
        this.Material = color;
    }
    /// <summary>
    /// The passed list is kept as the Primitives reference, so later changes to it show here; Name
    /// and Material stay at their defaults.
    /// </summary>
    public MeshGroup(System.Collections.Generic.List<bsc.Primitive> vertexAttributeDescriptions) {
        this.Primitives = vertexAttributeDescriptions;
    }
    /// <summary>
    /// Returns the first batch, in insertion order, whose item count plus minVertexCount stays
    /// under 130000000, otherwise appends and returns a new empty batch. For example, with one
    /// batch holding 129999990 items, asking for 10 more gives 130000000, which is not below the
    /// limit, so a second batch is created.
    /// </summary>
    public MeshGroup.PrimitiveBatch FindBatchWithRoom(int minVertexCount) {
        foreach (var batch in this.Batches) {
            if (batch.Items.Count + minVertexCount >= 130000000) {
                continue;
            }
            return batch;
        }
        MeshGroup.PrimitiveBatch created = new MeshGroup.PrimitiveBatch();
        this.Batches.Add(created);
        return created;
    }
    public bool HasPrimitives() {
        return this.Primitives.Count > 0;
    }
    /// <summary>
    /// Uses the same test as FindOrAddGroup without creating anything: a group qualifies when its
    /// Scale equals time (two nulls count as equal for nullable floats), its item count plus
    /// minVertexCount is under 130000000 and, when minIndexCount is given, minIndexCount plus the
    /// group's index count divided by three is under 50000000.
    /// </summary>
    public bool HasRoomForGroup(int minVertexCount, int? minIndexCount, float? time) {
        foreach (var group in this.PrimitiveGroups) {
            if (group.Scale == time) {
                if (group.Items.Count + minVertexCount < 130000000) {
                    if (minIndexCount != null) {
                        if ((minIndexCount + group.Indices.Count / 3) >= 50000000) {
                            continue;
                        }
                    }
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Picks the first qualifying group in list order; if none fits, a new group with time as its
    /// Scale is appended, so the caller always gets a group to append to. Groups with different
    /// Scale values are never shared, even when both have room.
    /// </summary>
    public MeshGroup.PrimitiveGroup FindOrAddGroup(int minVertexCount, int? minIndexCount, float? time) {
        MeshGroup.PrimitiveGroup found = null;
        foreach (var group in this.PrimitiveGroups) {
            if (group.Scale == time) {
                if (group.Items.Count + minVertexCount < 130000000) {
                    if (minIndexCount != null) {
                        if ((minIndexCount + group.Indices.Count / 3) >= 50000000) {
                            continue;
                        }
                    }
                    found = group;
                    break;
                }
            }
        }
        if (found == null) {
            found = new MeshGroup.PrimitiveGroup();
            found.Scale = time;
            this.PrimitiveGroups.Add(found);
        }
        return found;
    }
    /// <summary>
    /// Passing null for the index limit skips the index test, so only Scale and the vertex count
    /// decide.
    /// </summary>
    public MeshGroup.PrimitiveGroup FindOrAddGroup(int minVertexCount, float? time) {
        return this.FindOrAddGroup(minVertexCount, null, time);
    }
    /// <summary>
    /// Builds bounds for a layer with primitives: every vertex of every group is passed through
    /// vertex.mqi() and then each primitive's sni.dzr, and each result goes to bounds.rki. The work
    /// grows as primitives times vertices, and the layer's batches are not visited.
    /// </summary>
    private static BoundingBox2 CollectAllIndexes(System.Collections.Generic.List<bsc.Primitive> vertexAttributeDescriptions, MeshGroup layer) {
        BoundingBox2 bounds = new BoundingBox2();
        foreach (var primitive in vertexAttributeDescriptions) {
            foreach (var group in layer.PrimitiveGroups) {
                foreach (var vertex in group.Items) {
                    bounds.rki(primitive.sni.dzr(vertex.mqi()));
                }
            }
        }
        return bounds;
    }
    /// <summary>
    /// Combines bounds across all layers: layers with primitives contribute only through the
    /// private overload, while other layers add their group and batch vertices as stored.
    /// </summary>
    public static BoundingBox2 CollectAllIndexes(System.Collections.Generic.Dictionary<string, MeshGroup> layerByName) {
        BoundingBox2 bounds = new BoundingBox2();
        foreach (var pair in layerByName) {
            if (pair.Value.HasPrimitives()) {
                bounds.rki(MeshGroup.CollectAllIndexes(pair.Value.Primitives, pair.Value));
                // Skips the untransformed loops below, so a primitive layer's raw vertices and
                // batches do not enter the bounds.
                continue;
            }
            foreach (var group in pair.Value.PrimitiveGroups) {
                foreach (var vertex in group.Items) {
                    bounds.rki(vertex);
                }
            }
            foreach (var batch in pair.Value.Batches) {
                foreach (var vertex in batch.Items) {
                    bounds.rki(vertex);
                }
            }
        }
        return bounds;
    }
    /// <summary>
    /// Checks a layer's groups before its batches and visits layers in dictionary enumeration
    /// order; when no layer holds any vertex, Vector3F.mqg() is returned instead.
    /// </summary>
    public static Vector3F FirstVertex(System.Collections.Generic.Dictionary<string, MeshGroup> layerByName) {
        foreach (var pair in layerByName) {
            foreach (var group in pair.Value.PrimitiveGroups) {
                foreach (var vertex in group.Items) {
                    return vertex;
                }
            }
            foreach (var batch in pair.Value.Batches) {
                foreach (var vertex in batch.Items) {
                    return vertex;
                }
            }
        }
        return Vector3F.mqg();
    }
    /// <summary>
    /// Sums vertices in PrimitiveGroups only; batch items and the repetition per primitive are not
    /// counted.
    /// </summary>
    public static int CountVertices(System.Collections.Generic.Dictionary<string, MeshGroup> layerByName) {
        int count;
        count = 0;
        foreach (var layer in layerByName.Values) {
            foreach (var group in layer.PrimitiveGroups) {
                count += group.Items.Count;
            }
        }
        return count;
    }
    /// <summary>
    /// Each group adds its index count divided by three, multiplied by the primitive count when the
    /// layer has primitives, because WriteVertexLayouts writes the groups once per primitive.
    /// Example: 300 indices in a layer with 4 primitives add 100 * 4 = 400; the division runs
    /// first, so 7 indices give 2 per repetition.
    /// </summary>
    public static int CountTriangles(System.Collections.Generic.Dictionary<string, MeshGroup> layerByName) {
        int count;
        int multiplier;
        count = 0;
        foreach (var layer in layerByName.Values) {
            multiplier = layer.HasPrimitives() ? layer.Primitives.Count : 1;
            foreach (var group in layer.PrimitiveGroups) {
                count += group.Indices.Count / 3 * multiplier;
            }
        }
        return count;
    }
    /// <summary>
    /// Each batch adds half its item count, rounded down: 5 items give 2. Group vertices are not
    /// included.
    /// </summary>
    public static int CountStripPairs(System.Collections.Generic.Dictionary<string, MeshGroup> layerByName) {
        int count;
        count = 0;
        foreach (var layer in layerByName.Values) {
            foreach (var batch in layer.Batches) {
                count += batch.Items.Count / 2;
            }
        }
        return count;
    }
    /// <summary>
    /// Merges layers without primitives whose styles give the same key and returns one MeshGroup
    /// per key, in the SortedDictionary's key order. Each source group goes into the target group
    /// that FindOrAddGroup picks for its Scale, so vertex lists are concatenated and index values
    /// shifted.
    /// </summary>
    public static System.Collections.Generic.List<MeshGroup> MergeByMaterial(System.Collections.Generic.Dictionary<string, MeshGroup> layerByName) {
        System.Collections.Generic.SortedDictionary<string, MeshGroup> merged = new System.Collections.Generic.SortedDictionary<string, MeshGroup>();
        foreach (var pair in layerByName) {
            if (pair.Value.HasPrimitives()) {
                // Primitive layers are left out here and written separately by WriteVertexLayouts.
                continue;
            }
            MeshGroup layer = pair.Value;
            // The caller's layer is renamed to its dictionary key, so the copy made below carries
            // that key as its name.
            layer.Name = pair.Key;
            ColorStyle style = layer.Material;
            // The key joins the line width, a separator string and the primary, outline and
            // secondary ARGB values, each ANDed with the same constant, so layers that differ only
            // in bits cleared by that mask share a key.
            string key = (style.LineWidth.ToString() + ResourceStringCache.GetString(-1250843888) + (style.PrimaryColor.ToArgb() & 4278124286L).ToString() + (style.OutlineColor.ToArgb() & 4278124286L).ToString() + (style.SecondaryColor.ToArgb() & 4278124286L).ToString());
            MeshGroup target;
            if (merged.TryGetValue(key, out target)) {
                foreach (var source in layer.PrimitiveGroups) {
                    // This may be an existing group of the target or a new one carrying the
                    // source's Scale.
                    MeshGroup.PrimitiveGroup destination = target.FindOrAddGroup(source.Items.Count, source.Scale);
                    int vertexCount = destination.Items.Count + source.Items.Count;
                    // A combined vertex count above 178956970 stops the export with
                    // ExportException, and SaveToFile then deletes the output file.
                    if (vertexCount > 178956970L) {
                        throw new ModelArchive.ExportException();
                    }
                    // For large totals the capacity is set to the exact count before AddRange,
                    // instead of letting the list grow step by step.
                    if (vertexCount > 89478485L) {
                        destination.Items.Capacity = vertexCount;
                    }
                    int indexCount = destination.Indices.Count + source.Indices.Count;
                    if (indexCount > 134217728L) {
                        destination.Indices.Capacity = indexCount;
                    }
                    // Indices are added before the source vertices, so destination.Items.Count is
                    // still the old vertex count and serves as the offset. Example: with 100
                    // vertices already in the destination, source index 5 becomes 105, the
                    // source's sixth vertex once AddRange runs. Swapping these steps would shift
                    // every index by the source's vertex count.
                    foreach (var index in source.Indices) {
                        destination.Indices.Add(index + destination.Items.Count);
                    }
                    destination.Items.AddRange(source.Items);
                    // Materials hold one entry per triangle, so appending them along with the
                    // indices keeps each triangle paired with its material number.
                    destination.Materials.AddRange(source.Materials);
                }
            } else {
                // A copy of the first layer seen for a key is kept as the merge target, so later
                // layers merge into the copy and the caller's layer is left as it was.
                merged[key] = new MeshGroup(layer.Name, style) {
                    PrimitiveGroups = layer.PrimitiveGroups.ConvertAll(group => new MeshGroup.PrimitiveGroup { Scale = group.Scale, Items = new System.Collections.Generic.List<Vector3F>(group.Items), Indices = new System.Collections.Generic.List<int>(group.Indices), Materials = new System.Collections.Generic.List<int>(group.Materials) })
                };
            }
        }
        // The returned MeshGroups are the copies made above, not the caller's layers.
        return new System.Collections.Generic.List<MeshGroup>(merged.Values);
    }
    /// <summary>
    /// Builds the whole XML in a MemoryStream first, then hands the stream, the archive buffers and
    /// filePath together to ModelArchive.WriteChunkStreams.
    /// </summary>
    public static void SaveToFile(string filePath, Vector3F bounds, System.Collections.Generic.Dictionary<string, MeshGroup> layerByName) {
        MeshGroup.ExportContext context = new MeshGroup.ExportContext();
        context.Groups = layerByName;
        context.Header = bounds;
        try {
            using (var stream = new System.IO.MemoryStream()) {
                using (var archiveWriter = new ArchiveHelper.ArchiveWriter(false)) {
                    context.Buffer = archiveWriter;
                    // The writer has to exist on the stream before WriteBody runs, since every
                    // element and buffer reference goes through context.Xml.
                    context.Xml = new System.Xml.XmlTextWriter(stream, System.Text.Encoding.ASCII);
                    context.Xml.Formatting = System.Xml.Formatting.Indented;
                    context.Xml.Indentation = 1;
                    context.Xml.IndentChar = '\t';
                    context.Xml.WriteStartDocument();
                    XmlHelper2.vdn(context.Xml, ResourceStringCache.GetString(-1250842745), context.WriteBody);
                    context.Xml.WriteEndDocument();
                    // Flush moves buffered output into the MemoryStream before the stream is
                    // passed on, so the end of the document is included.
                    context.Xml.Flush();
                    ModelArchive.WriteChunkStreams(context.Buffer, stream, filePath, false);
                }
            }
        } catch (ModelArchive.ExportException) {
            // On ExportException the file at filePath is deleted, any error from the delete is
            // ignored, and the original exception is rethrown; other exception types pass through
            // without the delete.
            try {
                System.IO.File.Delete(filePath);
            } catch (System.Exception) {
            }
            throw;
        } finally {
            // A full collection runs whether or not the export succeeded.
            System.GC.Collect();
        }
    }

    /// <summary>
    /// For each layer with primitives, writes one element named after the layer that contains an
    /// element per primitive per group. The first primitive writes full buffers for each group and
    /// keeps the returned AccessorIds by group position. Later primitives only reference those ids
    /// with their own transform and snh value, so the geometry is stored once however many
    /// primitives repeat it.
    /// </summary>
    private static void WriteVertexLayouts(System.Xml.XmlTextWriter xml, ArchiveHelper.ArchiveWriter bafWriter, System.Collections.Generic.Dictionary<string, MeshGroup> layerByName) {
        foreach (var pair in layerByName) {
            MeshGroup.MaterialMatcher matcher = new MeshGroup.MaterialMatcher();
            MeshGroup layer = pair.Value;
            if (!layer.HasPrimitives()) {
                continue;
            }
            // First cannot meet an empty list here because layers without primitives were skipped
            // above.
            matcher.Material = System.Linq.Enumerable.First(layer.Primitives).sng;
            // When every primitive has an equal sng, the material is written once on the layer
            // element; otherwise each mesh element writes its own primitive's sng.
            bool sameMaterial = System.Linq.Enumerable.All(layer.Primitives, matcher.MatchesMaterial);
            xml.WriteStartElement(ResourceStringCache.GetString(-1250836813));
            xml.WriteAttributeString(ResourceStringCache.GetString(-1250840109), pair.Key);
            if (sameMaterial) {
                matcher.Material.WriteXml(xml);
            }
            xml.WriteStartElement(ResourceStringCache.GetString(-1250837591));
            int meshNumber = 0;
            System.Collections.Generic.List<MeshGroup.PrimitiveGroup.AccessorIds> accessors;
            accessors = new System.Collections.Generic.List<MeshGroup.PrimitiveGroup.AccessorIds>();
            foreach (var primitive in layer.Primitives) {
                int groupIndex;
                groupIndex = 0;
                foreach (var group in layer.PrimitiveGroups) {
                    xml.WriteStartElement(ResourceStringCache.GetString(-1250836813));
                    // meshNumber runs across all primitives and groups of the layer, so names stay
                    // distinct: with 2 primitives and 3 groups the suffixes run from 0 to 5.
                    xml.WriteAttributeString(ResourceStringCache.GetString(-1250840109), ResourceStringCache.GetString(-1250889681) + meshNumber++);
                    ModelArchive.WriteTransformAttributes(xml, primitive.sni);
                    if (!sameMaterial) {
                        primitive.sng.WriteXml(xml);
                    }
                    // accessors fills only during the first primitive, one entry per group in list
                    // order; groupIndex then maps each later primitive's groups to those entries,
                    // which relies on PrimitiveGroups keeping the same order throughout the loop.
                    if (accessors.Count <= groupIndex) {
                        accessors.Add(group.WriteIndexAccessor(xml, bafWriter, primitive.snh));
                    } else {
                        group.WriteVertexAccessor(xml, primitive.snh, accessors[groupIndex]);
                    }
                    xml.WriteEndElement();
                    groupIndex++;
                }
            }
            xml.WriteEndElement();
            xml.WriteEndElement();
        }
    }
    /// <summary>
    /// Carries the layer dictionary, the translation written on each mesh, the archive buffer and
    /// the XML writer into the argument-free callbacks that SaveToFile and WriteBody pass on.
    /// </summary>
    private sealed class ExportContext {
        public System.Collections.Generic.Dictionary<string, MeshGroup> Groups;
        public Vector3F Header;
        public ArchiveHelper.ArchiveWriter Buffer;
        public System.Xml.XmlTextWriter Xml;
        
        /// <summary>
        /// Writes, in order, the merged plain layers, then each batch of the layers without
        /// primitives, then the primitive layouts, and finally passes the writer and buffer to
        /// ArchiveHelper.qkx. MergeByMaterial runs inside this call, so the caller's layers are
        /// renamed to their keys during export.
        /// </summary>
        internal void WriteBody() {
            foreach (var layer in MeshGroup.MergeByMaterial(this.Groups)) {
                int meshIndex = 0;
                foreach (var group in layer.PrimitiveGroups) {
                    this.Xml.WriteStartElement(ResourceStringCache.GetString(-1250836813));
                    // The first group of a merged layer takes the bare name and later groups add
                    // their position: a layer "Wall" with three groups gives Wall, Wall1 and
                    // Wall2.
                    this.Xml.WriteAttributeString(ResourceStringCache.GetString(-1250840109), layer.Name + (meshIndex == 0 ? string.Empty : meshIndex.ToString()));
                    ModelArchive.WriteTranslation(this.Xml, this.Header);
                    layer.Material.WriteXml(this.Xml);
                    // A null layer index makes IndexWriter also write the per-triangle material
                    // buffer.
                    group.WriteIndexAccessor(this.Xml, this.Buffer, null);
                    this.Xml.WriteEndElement();
                    meshIndex++;
                }
            }

            foreach (var pair in this.Groups) {
                if (pair.Value.HasPrimitives() == false) {
                    foreach (var batch in pair.Value.Batches) {
                        {
                            MeshGroup.BatchWriter batchWriter;
                            batchWriter = new MeshGroup.BatchWriter();
                            batchWriter.Owner = this;
                            batchWriter.Batch = batch;
                            XmlHelper2.vdn(this.Xml, ResourceStringCache.GetString(-1250836813), batchWriter.WriteBatch);
                        }
                    }
                }
            }
            MeshGroup.WriteVertexLayouts(this.Xml, this.Buffer, this.Groups);

            ArchiveHelper.qkx(this.Xml, this.Buffer);
        }
    }
    
    /// <summary>
    /// Holds transformed vertices with one flag each, optional numbers in ItemCounts, and bounds
    /// that grow with every vertex added; the field named Indices is that BoundingBox2, not an
    /// index list.
    /// </summary>
    public sealed class PrimitiveBatch {
        public System.Collections.Generic.List<int> ItemCounts = new System.Collections.Generic.List<int>();
        public System.Collections.Generic.List<Vector3F> Items = new System.Collections.Generic.List<Vector3F>();
        public System.Collections.Generic.List<uint> Flags = new System.Collections.Generic.List<uint>();
        public BoundingBox2 Indices = new BoundingBox2();

        /// <summary>
        /// Repeats submeshIndex once per pair of positions: 6 positions give three entries, and 7
        /// also give three.
        /// </summary>
        public void AddItems(System.Collections.Generic.List<Vector32> positions, int submeshIndex, System.Collections.Generic.List<uint> indicesBase, Matrix42 boneMap) {
            this.AddItems(positions, System.Linq.Enumerable.ToList(System.Linq.Enumerable.Repeat(submeshIndex, positions.Count / 2)), indicesBase, boneMap);
        }

        /// <summary>
        /// Each position is paired with the indicesBase entry at the same index, so indicesBase
        /// needs at least positions.Count entries or the list indexer throws. A null submeshIndices
        /// adds the vertices without touching ItemCounts.
        /// </summary>
        public void AddItems(System.Collections.Generic.List<Vector32> positions, System.Collections.Generic.List<int> submeshIndices, System.Collections.Generic.List<uint> indicesBase, Matrix42 boneMap) {
            for (int i = 0; i < positions.Count; i++) {
                this.AddItem(positions[i], indicesBase[i], boneMap);
            }

            if (submeshIndices != null) {
                this.ItemCounts.AddRange(submeshIndices);
            }
        }

        /// <summary>
        /// The vertex is transformed by boneMap.dzr before both the bounds update and storage, so
        /// the bounds and Items describe the same transformed points; Items stores
        /// transformed.igj().
        /// </summary>
        private void AddItem(Vector32 vertex, uint indexBase, Matrix42 boneMap) {
            Vector32 transformed = boneMap.dzr(vertex);
            Indices.rki(transformed);
            Items.Add(transformed.igj());
            Flags.Add(indexBase);
        }

        /// <summary>
        /// Writes the flags as the index buffer, then ItemCounts under its own element only when it
        /// has entries, then the positions, through an ItemDataWriter whose methods act as
        /// argument-free callbacks.
        /// </summary>
        public void WriteData(System.Xml.XmlWriter xml, ArchiveHelper.ArchiveWriter bafWriter) {
            MeshGroup.PrimitiveBatch.ItemDataWriter dataWriter;
            dataWriter = new MeshGroup.PrimitiveBatch.ItemDataWriter();
            dataWriter.Writer = xml;
            dataWriter.Context = bafWriter;
            dataWriter.Owner = this;
            XmlHelper2.vdn(dataWriter.Writer, ResourceStringCache.GetString(-1250836751), dataWriter.WriteItemData);
        }
        internal sealed class ItemDataWriter {
            public System.Xml.XmlWriter Writer;
            public ArchiveHelper.ArchiveWriter Context;
            public MeshGroup.PrimitiveBatch Owner;
            /// <summary>
            /// Caches the WriteOffsets delegate so it is created at most once per writer.
            /// </summary>
            public System.Action Continuation;

            internal void WriteItemData() {
                ModelArchive.WriteIndexBuffer(this.Writer, this.Context, this.Owner.Flags);
                if (this.Owner.ItemCounts.Count > 0) {
                    XmlHelper2.vdn(this.Writer, ResourceStringCache.GetString(-1250837004), this.Continuation ?? (this.Continuation = WriteOffsets));
                }

                ModelArchive.WritePositionBuffer(this.Writer, this.Context, this.Owner.Items);
            }
            
            internal void WriteOffsets() {
                ArchiveHelper.qkz(this.Writer, this.Context, false, this.Owner.ItemCounts.ToArray(), false, false);
            }
        }
    }
    
    /// <summary>
    /// Holds the material to compare against, so MatchesMaterial can be passed to Enumerable.All as
    /// a one-argument predicate.
    /// </summary>
    private sealed class MaterialMatcher {
        public ColorStyle Material;

        internal bool MatchesMaterial(bsc.Primitive vertexAttributeDescription) {
            return vertexAttributeDescription.sng.Equals(this.Material);
        }
    }
    
    /// <summary>
    /// Binds one batch to the export context so WriteBatch can run as an argument-free callback;
    /// each batch element receives the shared translation before its data.
    /// </summary>
    private sealed class BatchWriter {
        public MeshGroup.PrimitiveBatch Batch;
        public MeshGroup.ExportContext Owner;

        internal void WriteBatch() {
            ModelArchive.WriteTranslation(this.Owner.Xml, this.Owner.Header);
            this.Batch.WriteData(this.Owner.Xml, this.Owner.Buffer);
        }
    }

    /// <summary>
    /// Index values are positions in this group's own Items list, three per triangle, with one
    /// Materials entry per triangle, so any appending or merging has to offset them. Scale decides
    /// which groups FindOrAddGroup may share.
    /// </summary>
    public sealed class PrimitiveGroup {
        public System.Nullable<float> Scale;
        public System.Collections.Generic.List<Vector3F> Items = new System.Collections.Generic.List<Vector3F>();
        public System.Collections.Generic.List<int> Indices = new System.Collections.Generic.List<int>();
        public System.Collections.Generic.List<int> Materials = new System.Collections.Generic.List<int>();

        /// <summary>
        /// offset is the vertex count before this mesh, so the mesh's face numbers are shifted by
        /// the vertices already present. Each face gives triangle a,b,c and, when face.ovt() is
        /// true, a second triangle c,d,a. Example: with 10 vertices present, face (0,1,2,3) with
        /// ovt true adds 10,11,12 and 12,13,10.
        /// </summary>
        public void AppendMesh(AnimationClip mesh, Matrix42 boneMap, int submeshIndex) {
            int offset = Items.Count;
            for (int i = 0; i < mesh.oue(); i++) {
                Vector32 transformed = boneMap.dzr(mesh.ouo(i));
                Items.Add(transformed.igj());
            }
            foreach (var face in mesh.oud()) {
                int a = face.ovp();
                int b = face.ovq();
                int c = face.ovr();
                int d = face.ovs();
                Indices.Add(a + offset);
                Indices.Add(b + offset);
                Indices.Add(c + offset);
                Materials.Add(submeshIndex);
                if (face.ovt()) {
                    Indices.Add(c + offset);
                    Indices.Add(d + offset);
                    Indices.Add(a + offset);
                    Materials.Add(submeshIndex);
                }
            }
        }

        /// <summary>
        /// Writes this group's index, optional material and vertex buffers and returns an
        /// AccessorIds whose two ids are set inside the IndexWriter callbacks, for later reuse by
        /// WriteVertexAccessor.
        /// </summary>
        public AccessorIds WriteIndexAccessor(System.Xml.XmlWriter xml, ArchiveHelper.ArchiveWriter bafWriter, System.Nullable<int> layerIndex) {
            IndexWriter indexWriter;
            indexWriter = new IndexWriter();
            indexWriter.Group = this;
            indexWriter.Writer = xml;
            indexWriter.Index = layerIndex;
            indexWriter.Context = bafWriter;
            indexWriter.Accessor = new MeshGroup.PrimitiveGroup.AccessorIds();
            // Short indices are chosen when the vertex count is below 0x8000 (32768): 32767
            // vertices use them and 32768 do not. WriteVertexAccessor decides the same way from
            // the same count, so both descriptions agree.
            indexWriter.UseShortIndices = Items.Count < 0x8000;
            XmlHelper2.vdn(indexWriter.Writer, ResourceStringCache.GetString(-1250837244), indexWriter.WriteAttributes);
            return indexWriter.Accessor;
        }

        /// <summary>
        /// Writes a description that refers to the buffers named in data instead of writing new
        /// ones; the counts come from this group, so they match those buffers only when data was
        /// produced from this group's Items and Indices.
        /// </summary>
        public void WriteVertexAccessor(System.Xml.XmlWriter xml, int submeshIndex, AccessorIds data) {
            MeshGroup.PrimitiveGroup.VertexWriter vertexWriter;
            vertexWriter = new MeshGroup.PrimitiveGroup.VertexWriter();
            vertexWriter.Group = this;
            vertexWriter.Writer = xml;
            vertexWriter.Index = submeshIndex;
            vertexWriter.Accessor = data;
            vertexWriter.UseShortIndices = Items.Count < 0x8000;
            XmlHelper2.vdn(vertexWriter.Writer, ResourceStringCache.GetString(-1250837244), vertexWriter.WriteAttributes);
        }

        internal sealed class IndexWriter {
            public PrimitiveGroup Group;
            public System.Xml.XmlWriter Writer;
            public System.Nullable<int> Index;
            public AccessorIds Accessor;
            public ArchiveHelper.ArchiveWriter Context;
            public bool UseShortIndices;
            /// <summary>
            /// These fields cache the method delegates so each is created at most once per writer.
            /// </summary>
            public System.Action OnAttributes;
            public System.Action OnMaterials;
            public System.Action OnVertices;

            internal void WriteAttributes() {
                // The Scale and Index attributes appear only when they have values.
                if (this.Group.Scale.HasValue) {
                    this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250888546), this.Group.Scale.ToString() ?? string.Empty);
                }

                if (this.Index.HasValue) {
                    this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250888666), this.Index.ToString() ?? string.Empty);
                }
                XmlHelper2.vdn(this.Writer, ResourceStringCache.GetString(-1250837038), this.OnAttributes ?? (this.OnAttributes = WriteIndexBuffer));
                // The material buffer is written only when no index is given, as for merged plain
                // meshes; primitive layouts pass an index and leave it out.
                if (this.Group.Materials != null && !this.Index.HasValue) {
                    XmlHelper2.vdn(this.Writer, ResourceStringCache.GetString(-1250888605), this.OnMaterials ?? (this.OnMaterials = WriteMaterialBuffer));
                }

                XmlHelper2.vdn(this.Writer, ResourceStringCache.GetString(-1250837685), this.OnVertices ?? (this.OnVertices = WriteVertexBuffer));
            }
            
            internal void WriteIndexBuffer() {
                // The id is stored so later primitives can point at this index buffer.
                this.Accessor.IndexAccessorId = ArchiveHelper.qkz(this.Writer, this.Context, this.UseShortIndices, this.Group.Indices.ToArray(), false, false);
            }

            internal void WriteMaterialBuffer() {
                ArchiveHelper.qkz(this.Writer, this.Context, false, this.Group.Materials.ToArray(), false, false);
            }
            
            internal void WriteVertexBuffer() {
                int chunk;
                // Requests a chunk of Items.Count * 12 bytes, matching the stride of 12 given to
                // qky, then writes three components per vertex through that chunk's writer; 100
                // vertices request 1200 bytes.
                chunk = Context.qlt(Group.Items.Count * 12, default(ArchiveHelper.ChunkElementType));
                Accessor.VertexAccessorId = ArchiveHelper.qky(Writer, Context, Group.Items.Count, ResourceStringCache.GetString(-1250842444), chunk, 12);
                foreach (var vertex in Group.Items) {
                    Context.qlr(chunk).qll.Write(vertex.mqc);
                    Context.qlr(chunk).qll.Write(vertex.mqd);
                    Context.qlr(chunk).qll.Write(vertex.mqe);
                }
            }
        }
        internal sealed class VertexWriter {
            public PrimitiveGroup Group;
            public System.Xml.XmlWriter Writer;
            public int Index;
            public AccessorIds Accessor;
            public bool UseShortIndices;
            public System.Action OnAttributes;
            public System.Action OnVertices;

            internal void WriteAttributes() {
                if (this.Group.Scale.HasValue) {
                    this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250888546), this.Group.Scale.ToString() ?? string.Empty);
                }

                this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250888666), this.Index.ToString() ?? string.Empty);
                XmlHelper2.vdn(this.Writer, ResourceStringCache.GetString(-1250837038), this.OnAttributes ?? (this.OnAttributes = WriteIndexAttributes));
                XmlHelper2.vdn(this.Writer, ResourceStringCache.GetString(-1250837685), this.OnVertices ?? (this.OnVertices = WriteVertexAttributes));
            }

            internal void WriteIndexAttributes() {
                // Points at the index buffer that IndexWriter wrote earlier and gives its index
                // count and a type string chosen by UseShortIndices.
                this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250842158), this.Accessor.IndexAccessorId);
                this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250842129), this.Group.Indices.ToArray().Length.ToString());
                this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250842235), ResourceStringCache.GetString(-1250889706) + (this.UseShortIndices ? ResourceStringCache.GetString(-1250843119) : ResourceStringCache.GetString(-1250843680)));
            }
            
            internal void WriteVertexAttributes() {
                // Points at the earlier vertex buffer and gives this group's vertex count.
                this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250842158), this.Accessor.VertexAccessorId);
                this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250842129), this.Group.Items.Count.ToString());
                this.Writer.WriteAttributeString(ResourceStringCache.GetString(-1250842235), ResourceStringCache.GetString(-1250842444));
            }
        }

        /// <summary>
        /// Set while the first primitive writes a group's buffers and read by later primitives, so
        /// their descriptions point at the same data.
        /// </summary>
        public sealed class AccessorIds {
            public string IndexAccessorId;
            public string VertexAccessorId;
        }
    }
}
