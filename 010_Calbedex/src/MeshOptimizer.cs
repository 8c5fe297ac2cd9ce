/*
 * Simplifies a triangle mesh using its vertex normals and reorders the triangles so that marked
 * faces form one contiguous run. CompactGeometry marks a triangle flat when its three vertex
 * normals agree within 1e-3 and stores those marks in FaceMarks. It then merges vertices used only
 * by flat faces that share a position and texture coordinate, resetting their normals.
 * ReorderTriangles reads FaceMarks, so that array must be filled first. It groups the triangles by
 * mark and returns the index offsets that bound the marked run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;

internal sealed class MeshOptimizer
{
    /// <summary>
    /// Flags are OR-ed per vertex, so a vertex shared by flat and non-flat faces ends up Mixed;
    /// flatFaces holds one entry per triangle.
    /// </summary>
    private static FaceFlag[] ComputeFlags(TriangleMesh mesh, out bool[] flatFaces)
    {
        flatFaces = new bool[mesh.Triangles.Length / 3];
        
        FaceFlag[] mask = new FaceFlag[mesh.Vertices.Length];
        for (int i = 0; i < mask.Length; i++)
            mask[i] = FaceFlag.None;

        for (int i = 0; i < mesh.Triangles.Length; i += 3)
        {
            int x = mesh.Triangles[i];
            int y = mesh.Triangles[i + 1];
            int z = mesh.Triangles[i + 2];
            // Normals are stored per vertex, so a face counts as flat when all three match
            // component by component.
            if (NearlyEqual(mesh.Normals[x], mesh.Normals[y], 1e-3) && NearlyEqual(mesh.Normals[y], mesh.Normals[z], 1e-3))
            {
                mask[x] |= FaceFlag.Uniform;
                mask[y] |= FaceFlag.Uniform;
                mask[z] |= FaceFlag.Uniform;
                flatFaces[i / 3] = true;
            }
            else
            {
                mask[x] |= FaceFlag.Varying;
                mask[y] |= FaceFlag.Varying;
                mask[z] |= FaceFlag.Varying;
            }
        }

        return mask;
    }

    public static void CompactGeometry(TriangleMesh mesh)
    {
        // Without normals nothing can be classified; the mesh is left as is and FaceMarks is not
        // written.
        if (mesh.Normals == null || mesh.Normals.Length <= 0)
            return;
        
        FaceFlag[] mask = ComputeFlags(mesh, out bool[] flatFaces);
        // With no flat face, FaceMarks is still written (all false) but no vertex is merged.
        if (flatFaces.Count(isFlat => isFlat) <= 0)
        {
            mesh.FaceMarks = flatFaces;
            return;
        }
        
        // Vertices used by any non-flat face, Mixed ones included, are kept unchanged and seed the
        // lookup.
        List<int> keptVertices = new List<int>();
        for (int i = 0; i < mesh.Vertices.Length; i++)
        {
            if (mask[i].HasFlag(FaceFlag.Varying))
                keptVertices.Add(i);
        }
        
        int[] remap = new int[mesh.Vertices.Length];
        for (int i = 0; i < mesh.Vertices.Length; i++)
            remap[i] = i;
        
        // When TexCoords is null, FaceAttribute.mql() is used for every vertex, so position alone
        // decides a match; a later kept vertex overwrites an earlier one with the same key.
        Dictionary<Tuple<Vector32, FaceAttribute>, int> lookup = new Dictionary<Tuple<Vector32, FaceAttribute>, int>();
        foreach (int i in keptVertices)
        {
            FaceAttribute texCoord = mesh.TexCoords != null ? mesh.TexCoords[i] : FaceAttribute.mql();
            lookup[Tuple.Create(mesh.Vertices[i], texCoord)] = i;
        }
        
        for (int i = 0; i < mesh.Vertices.Length; i++)
        {
            // Testing equality with Uniform excludes Mixed vertices. Vertices used by no triangle
            // stay None and are dropped from the output.
            if (mask[i] == FaceFlag.Uniform)
            {
                mesh.Normals[i] = Vector32.nvu();
                FaceAttribute texCoord = mesh.TexCoords != null ? mesh.TexCoords[i] : FaceAttribute.mql();
                Tuple<Vector32, FaceAttribute> key = Tuple.Create(mesh.Vertices[i], texCoord);
                // Example: flat-only vertices 4 and 7 share a position and there are no TexCoords.
                // Vertex 4 becomes the representative, remap[7] = 4, and vertex 7 is dropped.
                if (!lookup.TryGetValue(key, out int result))
                {
                    result = i;
                    lookup[key] = i;
                    keptVertices.Add(i);
                }
                remap[i] = result;
            }
        }
        
        // Sorting keeps survivors in their original order, so each vertex's new index is its rank
        // among survivors.
        keptVertices.Sort();
        
        // Triangles are rewritten in two passes: merged vertices first point to their
        // representative, then indices are packed to 0..kept-1. With survivors {0, 2, 5}, index 5
        // becomes 2.
        for (int i = 0; i < mesh.Triangles.Length; i++)
            mesh.Triangles[i] = remap[mesh.Triangles[i]];
        
        Dictionary<int, int> indexMap = new Dictionary<int, int>();
        for (int i = 0; i < keptVertices.Count; i++)
            indexMap[keptVertices[i]] = i;
            
        for (int i = 0; i < mesh.Triangles.Length; i++)
            mesh.Triangles[i] = indexMap[mesh.Triangles[i]];
            
        Vector32[] newVertices = new Vector32[keptVertices.Count];
        Vector32[] newNormals = new Vector32[keptVertices.Count];
        FaceAttribute[] newTexCoords = mesh.TexCoords != null ? new FaceAttribute[keptVertices.Count] : null;
        
        for (int i = 0; i < keptVertices.Count; i++)
        {
            int j = keptVertices[i];
            newVertices[i] = mesh.Vertices[j];
            newNormals[i] = mesh.Normals[j];
            if (newTexCoords != null)
                newTexCoords[i] = mesh.TexCoords[j];
        }
        
        mesh.Vertices = newVertices;
        mesh.Normals = newNormals;
        if (newTexCoords != null)
            mesh.TexCoords = newTexCoords;
            
        // The triangle count does not change, so the flags computed earlier still line up with the
        // triangles.
        mesh.FaceMarks = flatFaces;
    }

    /// <summary>
    /// Rewrites Triangles, FaceMarks and FaceGroups in place and returns (firstSplit, secondSplit)
    /// as offsets into Triangles.
    /// </summary>
    public static Tuple<int, int> ReorderTriangles(TriangleMesh mesh, List<TriangleMesh.MeshPart> parts)
    {
        List<TriangleRecord> triangles = new List<TriangleRecord>();
        for (int i = 0; i < mesh.Triangles.Length; i += 3)
        {
            List<TriangleRecord> list = triangles;
            TriangleRecord record = default(TriangleRecord);
            record.VertexA = mesh.Triangles[i];
            record.VertexB = mesh.Triangles[i + 1];
            record.VertexC = mesh.Triangles[i + 2];
            record.IsMarked = mesh.FaceMarks[i / 3];
            // -1 marks a missing material; it is never written back when FaceGroups is null.
            record.Material = mesh.FaceGroups != null ? mesh.FaceGroups[i / 3] : -1;
            TriangleRecord item = record;
            list.Add(item);
        }

        List<TriangleRecord> result;
        int firstSplit;
        int secondSplit;
        // With no parts, unmarked triangles come first and marked ones last, so the marked run
        // runs from firstSplit to the end of the array.
        if (parts == null || parts.Count == 0)
        {
            result = PartitionByMark(triangles, false, out firstSplit);
            secondSplit = triangles.Count * 3;
        }
        else
        {
            result = new List<TriangleRecord>(triangles.Count);
            // Only the first two parts are read. Start and Count are index offsets; the triangles
            // taken number Count/3 - Start/3, so Start 30 and Count 60 take triangles 10 to 19.
            List<TriangleRecord> collection = triangles.GetRange(parts[0].Start / 3, parts[0].Count / 3 - parts[0].Start / 3);
            result.AddRange(PartitionByMark(collection, false, out firstSplit));
            List<TriangleRecord> collection2 = triangles.GetRange(parts[1].Start / 3, parts[1].Count / 3 - parts[1].Start / 3);
            // The second part puts marked triangles first, so they directly follow the first
            // part's marked tail and the two form one run.
            result.AddRange(PartitionByMark(collection2, true, out secondSplit));
            // Shifts the second split by the first part's length, so [firstSplit, secondSplit)
            // bounds the whole marked run.
            secondSplit += collection.Count * 3;
        }

        for (int i = 0; i < result.Count; i++)
        {
            mesh.Triangles[i * 3] = result[i].VertexA;
            mesh.Triangles[i * 3 + 1] = result[i].VertexB;
            mesh.Triangles[i * 3 + 2] = result[i].VertexC;
            mesh.FaceMarks[i] = result[i].IsMarked;
        }

        if (mesh.FaceGroups != null)
        {
            for (int i = 0; i < result.Count; i++)
                mesh.FaceGroups[i] = result[i].Material;
        }

        // Rotates each triangle in the marked run so that it starts with the index closest to the
        // previous triangle's last index; rotation keeps the winding order. Starting at least at 3
        // keeps i-1 valid. Example: the previous triangle ends in 10 and the next is (20, 11, 30);
        // the differences are 10, 1 and 20, so it becomes (11, 30, 20). Ties keep the original
        // order.
        for (int i = Math.Max(firstSplit, 3); i < secondSplit - 2; i += 3)
        {
            int num = mesh.Triangles[i - 1];
            int num2 = mesh.Triangles[i];
            int num3 = mesh.Triangles[i + 1];
            int num4 = mesh.Triangles[i + 2];
            int diff1 = Math.Abs(num2 - num);
            int diff2 = Math.Abs(num3 - num);
            int diff3 = Math.Abs(num4 - num);
            if (diff2 < diff1 && diff2 < diff3)
            {
                mesh.Triangles[i] = num3;
                mesh.Triangles[i + 1] = num4;
                mesh.Triangles[i + 2] = num2;
            }
            else if (diff3 < diff1 && diff3 < diff2)
            {
                mesh.Triangles[i] = num4;
                mesh.Triangles[i + 1] = num2;
                mesh.Triangles[i + 2] = num3;
            }
        }

        return new Tuple<int, int>(firstSplit, secondSplit);
    }
    
    /// <summary>
    /// A stable split in which both groups keep their input order; splitIndex is the size of the
    /// first group counted in indices (triangles × 3).
    /// </summary>
    private static List<TriangleRecord> PartitionByMark(List<TriangleRecord> source, bool markedFirst, out int splitIndex)
    {
        List<TriangleRecord> marked = new List<TriangleRecord>();
        List<TriangleRecord> unmarked = new List<TriangleRecord>();
        foreach (TriangleRecord record in source)
        {
            if (record.IsMarked)
                marked.Add(record);
            else
                unmarked.Add(record);
        }

        if (markedFirst)
        {
            splitIndex = marked.Count * 3;
            marked.AddRange(unmarked);
            return marked;
        }
        else
        {
            splitIndex = unmarked.Count * 3;
            unmarked.AddRange(marked);
            return unmarked;
        }
    }

    private static bool NearlyEqual(Vector32 a, Vector32 b, double tolerance)
    {
        return Math.Abs(a.nvq - b.nvq) < tolerance && Math.Abs(a.nvr - b.nvr) < tolerance && Math.Abs(a.nvs - b.nvs) < tolerance;
    }

    /// <summary>
    /// Mixed equals Varying | Uniform, the value for a vertex shared by flat and non-flat faces.
    /// </summary>
    [Flags]
    private enum FaceFlag : byte
    {
        None = 0,
        Varying = 1,
        Uniform = 2,
        Mixed = 3
    }
    
    private struct TriangleRecord
    {
        public int VertexA;
        public int VertexB;
        public int VertexC;
        public int Material;
        
        public bool IsMarked;
    }
}
