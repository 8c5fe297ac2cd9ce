/*
 * Builds a closed mesh by stacking copies of a 2D outline and its holes, one transformed copy per
 * level matrix. Holes outside the outline's bounding box are dropped first. Every level but the
 * last adds its ring vertices plus quad walls joining them to the next level's ring, the last adds
 * vertices only, and the triangulated footprint is then added twice, as the bottom cap on level 0
 * and the top cap on the last level. Vertex indices rely on each level holding ringVertexCount
 * vertices, outline first and then holes in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Extrudes a footprint outline with holes through a series of level transforms.
/// </summary>
internal static class FootprintMeshBuilder
{
    public static AnimationClip CreateMesh(List<Vector32> outline, List<List<Vector32>> holes, List<Matrix42> levels)
    {
        // Fewer than three outline points or a null hole list yields null rather than an empty
        // mesh.
        if (outline == null || outline.Count < 3 || holes == null)
        {
            return null;
        }

        if (holes.Count > 0)
        {
            // minBounds starts at the lowest double and keeps the largest coordinates, while
            // maxBounds keeps the smallest, so after the loop they hold the box's upper and lower
            // corners respectively.
            Point2 minBounds = new Point2(double.MinValue, double.MinValue);
            Point2 maxBounds = new Point2(double.MaxValue, double.MaxValue);
            foreach (Vector32 point in outline)
            {
                minBounds.X = Math.Max(minBounds.X, point.X);
                minBounds.Y = Math.Max(minBounds.Y, point.Y);
                maxBounds.X = Math.Min(maxBounds.X, point.X);
                maxBounds.Y = Math.Min(maxBounds.Y, point.Y);
            }

            double tolerance = 1e-10;

            // Keep only holes that lie within the outline's extent
            List<List<Vector32>> validHoles = new List<List<Vector32>>();
            foreach (List<Vector32> hole in holes)
            {
                if (hole.Count >= 3 && hole.All(point =>
                        maxBounds.X <= point.X + tolerance && point.X - tolerance <= minBounds.X &&
                        maxBounds.Y <= point.Y + tolerance && point.Y - tolerance <= minBounds.Y))
                {
                    validHoles.Add(hole);
                }
            }
            holes = validHoles;
        }

        AnimationClip mesh = new AnimationClip();
        int ringVertexCount = outline.Count + holes.Sum(hole => hole.Count);
        int levelCount = levels.Count;

        for (int i = 0; i < levelCount; i++)
        {
            Matrix42 level = levels[i];
            if (i < levelCount - 1)
            {
                AddWall(outline, ringVertexCount, level, mesh);
                foreach (List<Vector32> hole in holes)
                {
                    AddWall(hole, ringVertexCount, level, mesh);
                }
            }
            else
            {
                AddRing(outline, level, mesh);
                foreach (List<Vector32> hole in holes)
                {
                    AddRing(hole, level, mesh);
                }
            }
        }

        List<List<Vector32>> rings = new List<List<Vector32>> { outline };
        rings.AddRange(holes);

        int[] faces = Triangulator.Triangulate(rings, 4, HeaderInfo.None, FillRule.Default);
        // Example: a 4-point outline, one 4-point hole and 3 levels give ringVertexCount 8 and
        // topOffset 16, so cap index 5 maps to vertex 21 on the top ring.
        int topOffset = ringVertexCount * (levelCount - 1);

        for (int i = 0; i < faces.Length - 3; i += 4)
        {
            if (faces[i + 3] == -1)
            {
                // Bottom faces reverse the triangulated order so they face opposite to the top
                // cap.
                mesh.AddFace(faces[i], faces[i + 2], faces[i + 1]);
                mesh.AddFace(faces[i] + topOffset, faces[i + 1] + topOffset, faces[i + 2] + topOffset);
            }
            else
            {
                mesh.AddQuad(faces[i], faces[i + 3], faces[i + 2], faces[i + 1]);
                mesh.AddQuad(faces[i] + topOffset, faces[i + 1] + topOffset, faces[i + 2] + topOffset, faces[i + 3] + topOffset);
            }
        }

        if (mesh.GetFaceCount() <= 0)
        {
            return null;
        }
        return mesh;
    }

    private static void AddRing(List<Vector32> ring, Matrix42 transform, AnimationClip mesh)
    {
        foreach (Vector32 point in ring)
        {
            mesh.AddVertex(transform.TransformPoint(point));
        }
    }

    private static void AddWall(List<Vector32> ring, int ringVertexCount, Matrix42 transform, AnimationClip mesh)
    {
        int start = mesh.GetVertexCount();
        AddRing(ring, transform, mesh);
        for (int i = 0; i < ring.Count; i++)
        {
            int current = start + i;
            int next = start + (i + 1) % ring.Count;
            mesh.AddFace(current + ringVertexCount, current, next, next + ringVertexCount);
        }
    }
}
