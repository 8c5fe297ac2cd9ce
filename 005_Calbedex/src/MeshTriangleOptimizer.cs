/*
 * Shrinks a triangle mesh in place and reorders its triangles. A triangle counts as flat when its
 * three vertex normals agree. Vertices used only by flat triangles get a zero normal and are
 * merged by position and texture coordinate. Unreferenced vertices are dropped and the indices are
 * renumbered. SplitTriangleGroups reads FlatTriangleFlags, which CompactMesh fills with one entry
 * per triangle, and moves the flat triangles into one contiguous run whose index offsets it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class MeshTriangleOptimizer
{
    /// <summary>
    /// A vertex shared by flat and smooth triangles carries both flags, and a vertex no triangle
    /// references stays None. The normal test is chained: A must be close to B and B to C, each
    /// within 0.001 per component.
    /// </summary>
    private static VertexUsage[] ClassifyVertices(MeshSource mesh, out bool[] flatTriangles)
    {
        flatTriangles = new bool[mesh.Indices.Length / 3];
        VertexUsage[] array = new VertexUsage[mesh.Positions.Length];
        for (int x = 0; x < array.Length; x++)
        {
            array[x] = VertexUsage.None;
        }
        for (int x = 0; x < mesh.Indices.Length; x += 3)
        {
            int num = mesh.Indices[x];
            int num2 = mesh.Indices[x + 1];
            int num3 = mesh.Indices[x + 2];
            if (AreClose(mesh.Normals[num], mesh.Normals[num2], 0.001) && AreClose(mesh.Normals[num2], mesh.Normals[num3], 0.001))
            {
                array[num] |= VertexUsage.Flat;
                array[num2] |= VertexUsage.Flat;
                array[num3] |= VertexUsage.Flat;
                flatTriangles[x / 3] = true;
            }
            else
            {
                array[num] |= VertexUsage.Smooth;
                array[num2] |= VertexUsage.Smooth;
                array[num3] |= VertexUsage.Smooth;
            }
        }
        return array;
    }

    public static void CompactMesh(MeshSource mesh)
    {
        // With no normals there is nothing to classify, and FlatTriangleFlags is left as it was.
        if (mesh.Normals == null || mesh.Normals.Length == 0)
        {
            return;
        }

        bool[] array;
        VertexUsage[] array2 = ClassifyVertices(mesh, out array);
        // With no flat triangle nothing can merge, so only the all-false flags are stored and the
        // vertex arrays stay untouched.
        if (array.Count(flat => flat) == 0)
        {
            mesh.FlatTriangleFlags = array;
            return;
        }
        // list collects the surviving vertices; every vertex touched by a smooth triangle keeps
        // its own slot and normal.
        List<int> list = new List<int>();
        for (int i = 0; i < mesh.Positions.Length; i++)
        {
            if (array2[i].HasFlag(VertexUsage.Smooth))
            {
                list.Add(i);
            }
        }
        int[] array3 = new int[mesh.Positions.Length];
        for (int i = 0; i < mesh.Positions.Length; i++)
        {
            array3[i] = i;
        }
        // Keys pair position with texture coordinate, using zero when the mesh has no coordinates,
        // so then only position matters. A smooth vertex registered here absorbs any flat-only
        // vertex with the same key.
        Dictionary<Tuple<Vector3F, Vector2F>, int> dictionary = new Dictionary<Tuple<Vector3F, Vector2F>, int>();
        foreach (int num in list)
        {
            Vector2F m = (mesh.TexCoords != null) ? mesh.TexCoords[num] : Vector2F.Zero();
            dictionary[Tuple.Create<Vector3F, Vector2F>(mesh.Positions[num], m)] = num;
        }
        for (int j = 0; j < mesh.Positions.Length; j++)
        {
            // Equality rather than HasFlag, so only vertices used solely by flat triangles are
            // zeroed and merged. Example: flat-only vertices 4 and 7 with equal keys give
            // array3[7] = 4, and vertex 7 drops out.
            if (array2[j] == VertexUsage.Flat)
            {
                mesh.Normals[j] = Vector3F.Zero();
                Vector2F m2 = (mesh.TexCoords != null) ? mesh.TexCoords[j] : Vector2F.Zero();
                Tuple<Vector3F, Vector2F> key = Tuple.Create<Vector3F, Vector2F>(mesh.Positions[j], m2);
                if (!dictionary.TryGetValue(key, out var num2))
                {
                    num2 = j;
                    dictionary[key] = j;
                    list.Add(j);
                }
                array3[j] = num2;
            }
        }
        // Sorting keeps the survivors in their old relative order. After the array3 pass every
        // index names an entry of list, so each dictionary2 lookup succeeds.
        list.Sort();
        for (int i = 0; i < mesh.Indices.Length; i++)
        {
            mesh.Indices[i] = array3[mesh.Indices[i]];
        }
        // Maps an old vertex number to its new slot: for list [0, 2, 5], index 5 becomes 2.
        Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
        for (int i = 0; i < list.Count; i++)
        {
            dictionary2[list[i]] = i;
        }
        for (int j = 0; j < mesh.Indices.Length; j++)
        {
            mesh.Indices[j] = dictionary2[mesh.Indices[j]];
        }
        Vector3F[] positions = new Vector3F[list.Count];
        Vector3F[] normals = new Vector3F[list.Count];
        Vector2F[] texCoords = (mesh.TexCoords != null) ? new Vector2F[list.Count] : null;
        for (int k = 0; k < list.Count; k++)
        {
            int index = list[k];
            positions[k] = mesh.Positions[index];
            normals[k] = mesh.Normals[index];
            if (texCoords != null)
            {
                texCoords[k] = mesh.TexCoords[index];
            }
        }
        mesh.Positions = positions;
        mesh.Normals = normals;
        if (texCoords != null)
        {
            mesh.TexCoords = texCoords;
        }
        mesh.FlatTriangleFlags = array;
    }

    /// <summary>
    /// The comparison is strict: with tolerance 0.001 a difference of 0.0005 passes but exactly
    /// 0.001 fails.
    /// </summary>
    private static bool AreClose(Vector3F a, Vector3F b, double tolerance)
    {
        return Math.Abs((double)(a.X - b.X)) < tolerance && Math.Abs((double)(a.Y - b.Y)) < tolerance && Math.Abs((double)(a.Z - b.Z)) < tolerance;
    }

    /// <summary>
    /// Without groups the mesh becomes unflat triangles followed by flat ones. With groups only the
    /// first two are read: group 0 goes unflat then flat, and group 1 goes flat then unflat. The
    /// flat triangles of both groups therefore meet at the boundary, and the returned pair gives
    /// the start and end offsets of that run.
    /// </summary>
    public static Tuple<int, int> SplitTriangleGroups(MeshSource mesh, List<MeshSource.IndexRange> groups)
    {
        List<TriangleRecord> list = new List<TriangleRecord>();
        for (int i = 0; i < mesh.Indices.Length; i += 3)
        {
            list.Add(new TriangleRecord
            {
                VertexA = mesh.Indices[i],
                VertexB = mesh.Indices[i + 1],
                VertexC = mesh.Indices[i + 2],
                IsMarked = mesh.FlatTriangleFlags[i / 3],
                SourceIndex = ((mesh.SourceIndices == null) ? -1 : mesh.SourceIndices[i / 3])
            });
        }
        List<TriangleRecord> list2;
        int val;
        int val2;
        if (groups == null || groups.Count == 0)
        {
            list2 = PartitionByMark(list, false, out val2);
            val = list.Count * 3;
        }
        else
        {
            list2 = new List<TriangleRecord>(list.Count);
            // Group bounds are index offsets, so dividing by 3 gives triangle positions: Start 0
            // and End 30 take triangles 0 to 9.
            List<TriangleRecord> range = list.GetRange(groups[0].Start / 3, groups[0].End / 3 - groups[0].Start / 3);
            list2.AddRange(PartitionByMark(range, false, out val2));
            List<TriangleRecord> range2 = list.GetRange(groups[1].Start / 3, groups[1].End / 3 - groups[1].Start / 3);
            list2.AddRange(PartitionByMark(range2, true, out val));
            // val first counts only group 1's flat triangles, so group 0's length is added to make
            // it absolute. With 10 triangles in group 0 and 4 flat ones in group 1, val = 12 + 30
            // = 42.
            val += range.Count * 3;
        }
        for (int i = 0; i < list2.Count; i++)
        {
            mesh.Indices[i * 3] = list2[i].VertexA;
            mesh.Indices[i * 3 + 1] = list2[i].VertexB;
            mesh.Indices[i * 3 + 2] = list2[i].VertexC;
            mesh.FlatTriangleFlags[i] = list2[i].IsMarked;
        }

        if (mesh.SourceIndices != null)
        {
            for (int i = 0; i < list2.Count; i++)
            {
                mesh.SourceIndices[i] = list2[i].SourceIndex;
            }
        }
        
        // Each flat triangle after the first triangle of the mesh is rotated so that the vertex
        // numerically nearest index j-1 (the previous triangle's last vertex) comes first. A
        // cyclic rotation keeps the winding. Example: previous last 10 and triangle (20, 11, 30)
        // give distances 10, 1 and 20, so it becomes (11, 30, 20). Ties leave the triangle
        // unchanged.
        for (int j = Math.Max(val2, 3); j < val - 2; j += 3)
        {
            int num2 = mesh.Indices[j - 1];
            int num3 = mesh.Indices[j];
            int num4 = mesh.Indices[j + 1];
            int num5 = mesh.Indices[j + 2];
            int num6 = Math.Abs(num3 - num2);
            int num7 = Math.Abs(num4 - num2);
            int num8 = Math.Abs(num5 - num2);
            if (num7 < num6 && num7 < num8)
            {
                mesh.Indices[j] = num4;
                mesh.Indices[j + 1] = num5;
                mesh.Indices[j + 2] = num3;
            }
            else if (num8 < num6 && num8 < num7)
            {
                mesh.Indices[j] = num5;
                mesh.Indices[j + 1] = num3;
                mesh.Indices[j + 2] = num4;
            }
        }
        
        return new Tuple<int, int>(val2, val);
    }

    /// <summary>
    /// Stable split that keeps the order within each part; splitIndex is the index offset where the
    /// second part begins. Marks [true, false, true] with markedFirst false give [t1, t0, t2] and
    /// splitIndex 3.
    /// </summary>
    private static List<TriangleRecord> PartitionByMark(List<TriangleRecord> triangles, bool markedFirst, out int splitIndex)
    {
        List<TriangleRecord> list = new List<TriangleRecord>();
        List<TriangleRecord> list2 = new List<TriangleRecord>();
        foreach (TriangleRecord item in triangles)
        {
            if (item.IsMarked)
            {
                list.Add(item);
            }
            else
            {
                list2.Add(item);
            }
        }
        if (markedFirst)
        {
            splitIndex = list.Count * 3;
            list.AddRange(list2);
            return list;
        }
        splitIndex = list2.Count * 3;
        list2.AddRange(list);
        return list2;
    }

    /// <summary>
    /// SourceIndex is -1 when the mesh has no SourceIndices.
    /// </summary>
    private struct TriangleRecord
    {
        public int VertexA;

        public int VertexB;

        public int VertexC;

        public int SourceIndex;

        public bool IsMarked;
    }
}
