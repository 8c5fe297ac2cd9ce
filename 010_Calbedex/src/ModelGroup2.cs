/*
 * Collects triangle and line geometry into named groups, merges and measures them, and exports
 * them as an XML description whose binary data goes into a separate buffer stream. A group either
 * stores its own triangle parts (MeshPart) and line sub-meshes (SubMesh), or holds a list of
 * primitives that each place the group's shared parts with their own transform. Parts and
 * sub-meshes are filled through the FindOrCreate methods, which start a new part once a vertex or
 * triangle limit would be passed. Export writes merged plain parts first, then sub-meshes, then
 * instanced groups, and calls BufferWriter.WriteStreamList only after all buffer data has been
 * written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Navisworks.Api;
using Color = System.Drawing.Color;
using System.Runtime.Serialization.Json;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;

internal sealed class ModelGroup2
{
    /// <summary>
    /// Set by the first constructor; MergeByMaterial overwrites it with the group's dictionary key.
    /// </summary>
    public string Name;
    /// <summary>
    /// Left null by the constructor that takes only primitives; such groups are skipped by
    /// MergeByMaterial, and their export reads each primitive's own Material instead.
    /// </summary>
    public readonly ThemeStyle Material;
    /// <summary>
    /// When non-empty, the group counts as instanced: Parts hold geometry shared by every
    /// primitive, and the bounds and triangle-count methods account for each instance.
    /// </summary>
    public List<bmr.Primitive> Primitives = new List<bmr.Primitive>();
    public List<MeshPart> Parts = new List<MeshPart>();
    public List<SubMesh> SubMeshes = new List<SubMesh>();

    public ModelGroup2(string Name, ThemeStyle Color)
    {
        this.Name = Name;
        this.Material = Color;
    }
    public ModelGroup2(ThemeStyle Color)
    {
        this.Material = Color;
    }
    public ModelGroup2(List<bmr.Primitive> InstanceList)
    {
        this.Primitives = InstanceList;
    }

    /// <summary>
    /// Returns the first sub-mesh whose vertex count plus vertexCount stays below 130,000,000, else
    /// appends a new one. For example, 129,999,990 stored plus 20 requested gives 130,000,010,
    /// which is not below the limit, so the search moves on.
    /// </summary>
    public SubMesh FindOrCreateSubMesh(int vertexCount)
    {
        foreach (SubMesh subMesh in this.SubMeshes)
        {
            if (subMesh.Vertices.Count + vertexCount < 130000000)
            {
                return subMesh;
            }
        }
        SubMesh created = new SubMesh();
        this.SubMeshes.Add(created);
        return created;
    }

    public bool HasPrimitives()
    {
        return this.Primitives.Count > 0;
    }

    /// <summary>
    /// Runs the same search as FindOrCreatePart without creating anything, so true means
    /// FindOrCreatePart would reuse an existing part for these arguments.
    /// </summary>
    public bool CanAddPart(int vertexCount, int? triangleCount, float? scale)
    {
        foreach (MeshPart part in this.Parts)
        {
            // Nullable comparison: a null scale matches only a null scale, so parts with different
            // scales are never mixed.
            if (part.Scale != scale)
            {
                continue;
            }
            if (part.Vertices.Count + vertexCount < 130000000)
            {
                if (triangleCount.HasValue)
                {
                    // Triangles are counted as Indices.Count / 3; a part with 300 indices has 100
                    // triangles, and adding 50 gives 150, checked against 50,000,000. The sum is
                    // non-null here because HasValue was checked.
                    int? total = part.Indices.Count / 3 + triangleCount;
                    if (!(total < 50000000))
                    {
                        continue;
                    }
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Picks the first part with a matching scale and room below both limits; the new part inherits
    /// the requested scale so later calls with that scale can find it.
    /// </summary>
    public MeshPart FindOrCreatePart(int vertexCount, int? triangleCount, float? scale)
    {
        MeshPart found = null;
        foreach (MeshPart part in this.Parts)
        {
            if (part.Scale != scale)
            {
                continue;
            }
            if (part.Vertices.Count + vertexCount < 130000000)
            {
                if (triangleCount.HasValue)
                {
                    int? total = part.Indices.Count / 3 + triangleCount;
                    if (!(total < 50000000))
                    {
                        continue;
                    }
                }
                found = part;
                break;
            }
        }
        if (found == null)
        {
            found = new MeshPart();
            found.Scale = scale;
            this.Parts.Add(found);
        }
        return found;
    }

    /// <summary>
    /// Passes no triangle count, so only the vertex limit decides whether a part is reused.
    /// </summary>
    public MeshPart FindOrCreatePart(int vertexCount, float? scale)
    {
        return this.FindOrCreatePart(vertexCount, null, scale);
    }

    /// <summary>
    /// Bounds of every instance: each part vertex is moved by each primitive's transform, so the
    /// work grows with primitives times vertices. Sub-mesh vertices are not visited here.
    /// </summary>
    private static BoundingBox2 CollectAllVertices(List<bmr.Primitive> primitives, ModelGroup2 group)
    {
        BoundingBox2 bounds = new BoundingBox2();
        foreach (bmr.Primitive primitive in primitives)
        {
            foreach (MeshPart part in group.Parts)
            {
                foreach (Vector32 vertex in part.Vertices)
                {
                    bounds.Include(primitive.Transform.TransformPoint(vertex.ToVector33()));
                }
            }
        }
        return bounds;
    }

    /// <summary>
    /// Instanced groups contribute transformed part vertices; other groups contribute their stored
    /// part and sub-mesh vertices unchanged.
    /// </summary>
    public static BoundingBox2 CollectAllVertices(Dictionary<string, ModelGroup2> groups)
    {
        BoundingBox2 bounds = new BoundingBox2();
        foreach (KeyValuePair<string, ModelGroup2> pair in groups)
        {
            if (pair.Value.HasPrimitives())
            {
                bounds.Include(CollectAllVertices(pair.Value.Primitives, pair.Value));
                continue;
            }
            foreach (MeshPart part in pair.Value.Parts)
            {
                foreach (Vector32 vertex in part.Vertices)
                {
                    bounds.Include(vertex);
                }
            }
            foreach (SubMesh subMesh in pair.Value.SubMeshes)
            {
                foreach (Vector32 vertex in subMesh.Vertices)
                {
                    bounds.Include(vertex);
                }
            }
        }
        return bounds;
    }

    /// <summary>
    /// Follows the dictionary's enumeration order and checks a group's parts before its sub-meshes.
    /// No instance transform is applied, and Vector32.Zero is returned when no group holds any
    /// vertex.
    /// </summary>
    public static Vector32 FirstVertexOrDefault(Dictionary<string, ModelGroup2> groups)
    {
        foreach (KeyValuePair<string, ModelGroup2> pair in groups)
        {
            foreach (MeshPart part in pair.Value.Parts)
            {
                foreach (Vector32 vertex in part.Vertices)
                {
                    return vertex;
                }
            }
            foreach (SubMesh subMesh in pair.Value.SubMeshes)
            {
                foreach (Vector32 vertex in subMesh.Vertices)
                {
                    return vertex;
                }
            }
        }
        return Vector32.Zero();
    }

    /// <summary>
    /// Counts stored part vertices only; unlike CountTriangles it does not multiply by the number
    /// of primitives, and sub-mesh vertices are excluded.
    /// </summary>
    public static int CountPartVertices(Dictionary<string, ModelGroup2> groups)
    {
        int count = 0;
        foreach (ModelGroup2 group in groups.Values)
        {
            foreach (MeshPart part in group.Parts)
            {
                count += part.Vertices.Count;
            }
        }
        return count;
    }

    public static int CountTriangles(Dictionary<string, ModelGroup2> groups)
    {
        int count = 0;
        foreach (ModelGroup2 group in groups.Values)
        {
            // An instanced group repeats its parts once per primitive. For example, 3 primitives
            // and a part with 30 indices give 10 × 3 = 30 triangles.
            int instances = group.HasPrimitives() ? group.Primitives.Count : 1;
            foreach (MeshPart part in group.Parts)
            {
                count += part.Indices.Count / 3 * instances;
            }
        }
        return count;
    }

    public static int CountEdges(Dictionary<string, ModelGroup2> groups)
    {
        int count = 0;
        foreach (ModelGroup2 group in groups.Values)
        {
            foreach (SubMesh subMesh in group.SubMeshes)
            {
                // Sub-mesh vertices are stored in pairs, so every two vertices count as one edge.
                count += subMesh.Vertices.Count / 2;
            }
        }
        return count;
    }

    /// <summary>
    /// Merges plain groups whose styles give the same key into one group each; instanced groups are
    /// skipped entirely. The SortedDictionary orders the result by key with the default string
    /// comparer, so output order does not depend on the input dictionary's order.
    /// </summary>
    public static List<ModelGroup2> MergeByMaterial(Dictionary<string, ModelGroup2> groups)
    {
        SortedDictionary<string, ModelGroup2> merged = new SortedDictionary<string, ModelGroup2>();
        foreach (KeyValuePair<string, ModelGroup2> pair in groups)
        {
            if (pair.Value.HasPrimitives())
            {
                continue;
            }
            ModelGroup2 group = pair.Value;
            // The group's name is overwritten with its dictionary key, and a copy of the first
            // group seen for a key receives the parts of every later group that shares that key,
            // so the caller's groups keep their own parts.
            group.Name = pair.Key;
            ThemeStyle style = group.Material;
            // Colours are ANDed with a fixed mask before comparison, so only the bits it keeps
            // decide whether two styles share a key.
            string key = string.Concat(new string[]
            {
                style.LineWidth.ToString(),
                StringResolver.ResolveString(194124230),
                (style.BorderColor.ToArgb() & 4278124286L).ToString(),
                (style.TextColor.ToArgb() & 4278124286L).ToString(),
                (style.FillColor.ToArgb() & 4278124286L).ToString()
            });
            ModelGroup2 target;
            if (!merged.TryGetValue(key, out target))
            {
                // The first group reaching a key gives the merged group its name and style.
                merged[key] = new ModelGroup2(group.Name, style)
                {
                    Parts = group.Parts.ConvertAll(part => new MeshPart { Scale = part.Scale, Vertices = new List<Vector32>(part.Vertices), Indices = new List<int>(part.Indices), FaceIds = new List<int>(part.FaceIds) })
                };
                continue;
            }
            foreach (MeshPart part in group.Parts)
            {
                // No triangle count is passed, so only the scale and the vertex limit choose the
                // target part.
                MeshPart targetPart = target.FindOrCreatePart(part.Vertices.Count, part.Scale);
                int vertexCount = targetPart.Vertices.Count + part.Vertices.Count;
                if (vertexCount > 178956970L)
                {
                    // Export catches this exception, deletes the output file and rethrows it.
                    throw new ModelXmlCodec.ExportException();
                }
                if (vertexCount > 89478485L)
                {
                    // Above this size the list's capacity is set to the exact total before
                    // appending.
                    targetPart.Vertices.Capacity = vertexCount;
                }
                int indexCount = targetPart.Indices.Count + part.Indices.Count;
                if (indexCount > 134217728L)
                {
                    targetPart.Indices.Capacity = indexCount;
                }
                // Offsets use the target's vertex count from before AddRange. For example, with
                // 100 vertices already stored, incoming index 5 becomes 105; appending the
                // vertices first would shift every index by the wrong amount.
                foreach (int index in part.Indices)
                {
                    targetPart.Indices.Add(index + targetPart.Vertices.Count);
                }
                targetPart.Vertices.AddRange(part.Vertices);
                // Face ids stay one per triangle because both lists are appended for the same
                // triangles.
                targetPart.FaceIds.AddRange(part.FaceIds);
            }
        }
        return merged.Values.ToList();
    }

    /// <summary>
    /// XML is written as tab-indented ASCII into memory while binary data collects in the buffer
    /// stream, and WriteArchive combines both at path.
    /// </summary>
    public static void Export(string path, Vector32 origin, Dictionary<string, ModelGroup2> groups)
    {
        try
        {
            using (MemoryStream memory = new MemoryStream())
            {
                using (BufferWriter.BufferStream stream = new BufferWriter.BufferStream(false))
                {
                    XmlTextWriter writer = new XmlTextWriter(memory, Encoding.ASCII);
                    writer.Formatting = System.Xml.Formatting.Indented;
                    writer.Indentation = 1;
                    writer.IndentChar = '\t';
                    writer.WriteStartDocument();
                    XmlWriterExtensions.WriteElement(writer, StringResolver.ResolveString(194125137), delegate ()
                    {
                        WriteBody(writer, stream, groups, origin);
                    });
                    writer.WriteEndDocument();
                    writer.Flush();
                    ModelXmlCodec.WriteArchive(stream, memory, path, false);
                }
            }
        }
        catch (ModelXmlCodec.ExportException)
        {
            // Only ExportException removes the partly written file; a failed delete is ignored so
            // the original exception still propagates.
            try
            {
                File.Delete(path);
            }
            catch (Exception)
            {
            }
            // A bare throw keeps the original stack trace.
            throw;
        }
        finally
        {
            // Runs on success and on every exception.
            GC.Collect();
        }
    }

    private static void WriteBody(XmlTextWriter writer, BufferWriter.BufferStream stream, Dictionary<string, ModelGroup2> groups, Vector32 origin)
    {
        // Each merged part becomes its own element. The first part keeps the group name and later
        // ones get their index appended, e.g. Walls, Walls1, Walls2.
        foreach (ModelGroup2 group in MergeByMaterial(groups))
        {
            int index = 0;
            foreach (MeshPart part in group.Parts)
            {
                writer.WriteStartElement(StringResolver.ResolveString(194118757));
                writer.WriteAttributeString(StringResolver.ResolveString(194120453), group.Name + (index == 0 ? string.Empty : index.ToString()));
                ModelXmlCodec.WriteTranslation(writer, origin);
                group.Material.WriteXml(writer);
                // A null index makes WriteAccessor also write face ids for this part.
                part.WriteAccessor(writer, stream, null);
                writer.WriteEndElement();
                index++;
            }
        }
        foreach (KeyValuePair<string, ModelGroup2> pair in groups)
        {
            // Sub-meshes are exported only for groups without primitives, in dictionary order.
            if (!pair.Value.HasPrimitives())
            {
                foreach (SubMesh subMesh in pair.Value.SubMeshes)
                {
                    XmlWriterExtensions.WriteElement(writer, StringResolver.ResolveString(194118757), delegate ()
                    {
                        ModelXmlCodec.WriteTranslation(writer, origin);
                        subMesh.WriteTo(writer, stream);
                    });
                }
            }
        }
        WritePrimitiveGroups(writer, stream, groups);
        // Comes last so it follows every write into stream.
        BufferWriter.WriteStreamList(writer, stream);
    }

    private static void WritePrimitiveGroups(XmlTextWriter writer, BufferWriter.BufferStream stream, Dictionary<string, ModelGroup2> groups)
    {
        foreach (KeyValuePair<string, ModelGroup2> pair in groups)
        {
            ModelGroup2 group = pair.Value;
            if (!group.HasPrimitives())
            {
                continue;
            }
            // First() cannot fail because HasPrimitives was checked. When all primitives have
            // equal materials, the material is written once on the group element instead of on
            // each instance.
            ThemeStyle shared = group.Primitives.First().Material;
            bool sameMaterial = group.Primitives.All(primitive => primitive.Material.Equals(shared));
            writer.WriteStartElement(StringResolver.ResolveString(194118757));
            writer.WriteAttributeString(StringResolver.ResolveString(194120453), pair.Key);
            if (sameMaterial)
            {
                shared.WriteXml(writer);
            }
            writer.WriteStartElement(StringResolver.ResolveString(194118015));
            int instanceIndex = 0;
            List<MeshPart.BufferRefs> refs = new List<MeshPart.BufferRefs>();
            foreach (bmr.Primitive primitive in group.Primitives)
            {
                int partIndex = 0;
                foreach (MeshPart part in group.Parts)
                {
                    writer.WriteStartElement(StringResolver.ResolveString(194118757));
                    // The counter runs across all primitives and parts, so 2 primitives with 3
                    // parts are numbered 0 to 5.
                    writer.WriteAttributeString(StringResolver.ResolveString(194120453), StringResolver.ResolveString(194202361) + (instanceIndex++).ToString());
                    ModelXmlCodec.WriteTransformMatrix(writer, primitive.Transform);
                    if (!sameMaterial)
                    {
                        primitive.Material.WriteXml(writer);
                    }
                    // Only the first primitive writes each part's data and records its buffer ids;
                    // later primitives point at those ids through WriteAccessorRef, so shared
                    // geometry is stored once.
                    if (refs.Count <= partIndex)
                    {
                        refs.Add(part.WriteAccessor(writer, stream, primitive.Index));
                    }
                    else
                    {
                        part.WriteAccessorRef(writer, primitive.Index, refs[partIndex]);
                    }
                    writer.WriteEndElement();
                    partIndex++;
                }
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Triangle geometry whose Indices hold three entries per triangle and whose FaceIds hold one
    /// entry per triangle.
    /// </summary>
    public sealed class MeshPart
    {
        public float? Scale;
        public List<Vector32> Vertices = new List<Vector32>();
        public List<int> Indices = new List<int>();
        public List<int> FaceIds = new List<int>();

        public MeshPart() { }

        /// <summary>
        /// Vertices are transformed by Matrix before storing, and triangle indices are offset by
        /// the vertex count from before this call, so several meshes can share one part. A quad
        /// becomes two triangles, (1,2,3) and (3,4,1). For example, with offset 10 the quad 0,1,2,3
        /// adds 10,11,12 and 12,13,10, plus two face ids.
        /// </summary>
        public void AppendMeshData(TriangleMesh2 Primitives, Matrix4 Matrix, int ColorIndex)
        {
            int offset = this.Vertices.Count;
            for (int a = 0; a < Primitives.VertexCount(); ++a)
            {
                var v = Matrix.TransformPoint(Primitives.GetVertex(a));
                this.Vertices.Add(v.ToVector32());
            }
            foreach (TriangleMesh2.Triangle triangle in Primitives.GetTriangles())
            {
                var v1 = triangle.First();
                var v2 = triangle.Second();
                var v3 = triangle.Third();
                this.Indices.Add(v1 + offset);
                this.Indices.Add(v2 + offset);
                this.Indices.Add(v3 + offset);
                this.FaceIds.Add(ColorIndex);
                if (triangle.IsQuad())
                {
                    this.Indices.Add(v3 + offset);
                    this.Indices.Add(triangle.Fourth() + offset);
                    this.Indices.Add(v1 + offset);
                    FaceIds.Add(ColorIndex);
                }
            }
        }

        /// <summary>
        /// Writes indices, face ids and positions into stream and returns the ids that
        /// WriteAccessorRef reuses for later instances.
        /// </summary>
        public BufferRefs WriteAccessor(System.Xml.XmlWriter writer, BufferWriter.BufferStream stream, int? index)
        {
            BufferRefs refs = new BufferRefs();
            XmlWriterExtensions.WriteElement(writer, StringResolver.ResolveString(194119634), delegate ()
            {
                if (this.Scale != null)
                {
                    writer.WriteAttributeString(StringResolver.ResolveString(194203208), ((float)this.Scale).ToString() ?? string.Empty);
                }
                if (index != null)
                {
                    writer.WriteAttributeString(StringResolver.ResolveString(194203376), ((int)index).ToString() ?? string.Empty);
                }
                XmlWriterExtensions.WriteElement(writer, StringResolver.ResolveString(194119428), delegate ()
                {
                    // The flag from Vertices.Count < 32768 must match the type that
                    // WriteAccessorRef chooses with the same test, because its references point at
                    // the buffer written here.
                    refs.BufferViewId = BufferWriter.WriteIndices(writer, stream, this.Vertices.Count < 32768, this.Indices.ToArray(), false, false);
                });
                // Face ids are written only for non-instanced parts, where index is null.
                if (this.FaceIds != null && !index.HasValue)
                {
                    XmlWriterExtensions.WriteElement(writer, StringResolver.ResolveString(194203317), delegate ()
                    {
                        BufferWriter.WriteIndices(
                            writer, stream, false, this.FaceIds.ToArray(), false, false
                            );
                    });
                }
                XmlWriterExtensions.WriteElement(writer, StringResolver.ResolveString(194118045), delegate ()
                {
                    // Each vertex takes 12 bytes, three 4-byte components written in the order
                    // FloatX, FloatY, FloatZ.
                    var length = stream.Reserve(this.Vertices.Count * 12, BufferWriter.BufferKind.Vertices);
                    refs.AccessorId = BufferWriter.WriteAccessor(writer, stream, this.Vertices.Count, StringResolver.ResolveString(194122338), length, 12);
                    foreach (var vert in this.Vertices)
                    {
                        stream.EntryAt(length).Writer.Write(vert.FloatX);
                        stream.EntryAt(length).Writer.Write(vert.FloatY);
                        stream.EntryAt(length).Writer.Write(vert.FloatZ);
                    }
                });
            });
            return refs;
        }

        /// <summary>
        /// Writes the same element layout as WriteAccessor, but with attributes that reference
        /// already written buffers by id and count instead of writing new data.
        /// </summary>
        public void WriteAccessorRef(System.Xml.XmlWriter writer, int index, BufferRefs refs)
        {
            XmlWriterExtensions.WriteElement(writer, StringResolver.ResolveString(194119634), delegate ()
            {
                if (this.Scale != null)
                {
                    writer.WriteAttributeString(StringResolver.ResolveString(194203208), ((float)this.Scale).ToString() ?? string.Empty);
                }
                writer.WriteAttributeString(StringResolver.ResolveString(194203376), index.ToString() ?? string.Empty);

                XmlWriterExtensions.WriteElement(writer, StringResolver.ResolveString(194119428), delegate ()
               {
                   writer.WriteAttributeString(StringResolver.ResolveString(194122500), refs.BufferViewId);
                   // Equals Indices.Count, the index count for the referenced buffer view.
                   writer.WriteAttributeString(StringResolver.ResolveString(194122553), this.Indices.ToArray().Length.ToString());
                   writer.WriteAttributeString(StringResolver.ResolveString(194122579), StringResolver.ResolveString(194202304) + (this.Vertices.Count < 32768 ? StringResolver.ResolveString(194124999) : StringResolver.ResolveString(194124086)));
               });
                XmlWriterExtensions.WriteElement(writer, StringResolver.ResolveString(194118045), delegate ()
               {
                   writer.WriteAttributeString(StringResolver.ResolveString(194122500), refs.AccessorId);
                   writer.WriteAttributeString(StringResolver.ResolveString(194122553), this.Vertices.Count.ToString());
                   writer.WriteAttributeString(StringResolver.ResolveString(194122579), StringResolver.ResolveString(194122338));
               });
            });
        }

        /// <summary>
        /// Ids returned by WriteAccessor, kept per part index in WritePrimitiveGroups.
        /// </summary>
        public sealed class BufferRefs
        {
            public string BufferViewId;
            public string AccessorId;
        }
    }

    /// <summary>
    /// Line geometry stored as vertex pairs, with one object id per vertex in Flags and, when
    /// given, one colour index per edge in EdgeIndices.
    /// </summary>
    public sealed class SubMesh
    {
        public List<int> EdgeIndices = new List<int>();
        public List<Vector32> Vertices = new List<Vector32>();
        public List<uint> Flags = new List<uint>();
        /// <summary>
        /// Grows with every transformed point added, whatever its name suggests.
        /// </summary>
        public BoundingBox2 UniqueVertices = new BoundingBox2();

        public SubMesh() { }

        /// <summary>
        /// Repeats one colour index for each vertex pair; for example, 6 vertices give 3 entries.
        /// </summary>
        public void AddVertices(List<Vector33> BBoxVertices, int ColorIndex, List<uint> ObjectIds, Matrix4 Matrix)
        {
            AddVertices(BBoxVertices, Enumerable.ToList(Enumerable.Repeat(ColorIndex, BBoxVertices.Count / 2)), ObjectIds, Matrix);
        }
        /// <summary>
        /// ObjectIds needs at least as many entries as BBoxVertices. A null ColorIndex adds
        /// vertices without edge colours.
        /// </summary>
        public void AddVertices(List<Vector33> BBoxVertices, List<int> ColorIndex, List<uint> ObjectIds, Matrix4 Matrix)
        {
            for (int a = 0; a < BBoxVertices.Count; ++a)
            {
                this.AddVertex(BBoxVertices[a], ObjectIds[a], Matrix);
            }
            if (ColorIndex != null)
            {
                this.EdgeIndices.AddRange(ColorIndex);
            }
        }
        private void AddVertex(Vector33 V, uint ObjectId, Matrix4 Matrix)
        {
            // Bounds are taken from the transformed point before it is narrowed with ToVector32.
            var mV = Matrix.TransformPoint(V);
            this.UniqueVertices.Include(mV);
            this.Vertices.Add(mV.ToVector32());
            this.Flags.Add(ObjectId);
        }

        /// <summary>
        /// Writes object ids first, edge colours only when any were added, then positions, all
        /// inside one element.
        /// </summary>
        public void WriteTo(System.Xml.XmlWriter Writer3, BufferWriter.BufferStream MsbState)
        {
            XmlWriterExtensions.WriteElement(Writer3, StringResolver.ResolveString(194118695), delegate ()
            {
                ModelXmlCodec.WriteIndexBuffer(Writer3, MsbState, this.Flags);
                if (this.EdgeIndices.Count > 0)
                {
                    XmlWriterExtensions.WriteElement(Writer3, StringResolver.ResolveString(194119458), delegate ()
                    {
                        BufferWriter.WriteIndices(
                            Writer3, MsbState, false, this.EdgeIndices.ToArray(), false, false
                            );
                    });
                }
                ModelXmlCodec.WriteVector3Buffer(Writer3, MsbState, this.Vertices);
            });
        }
    }
}
