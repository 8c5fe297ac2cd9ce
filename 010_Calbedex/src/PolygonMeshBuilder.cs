/*
 * Extrudes a planar polygon with holes into a triangle mesh. The outline and holes are placed once
 * per transform layer. Every layer but the last adds its vertices plus quads that join them to the
 * next layer's copies, and the last layer adds vertices only. VertexIndexer triangulates the
 * contours once, and those faces are added at the first layer with reversed order and at the last
 * layer shifted by the layer offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static class PolygonMeshBuilder
{
    public static TriangleMesh2 BuildMesh(List<Vector33> outline, List<List<Vector33>> holes, List<Matrix4> transforms)
    {
        // Fewer than three outline points cannot form a face, so null is returned.
        if (outline == null || outline.Count < 3 || holes == null)
        {
            return null;
        }

        // Holes with fewer than three points are dropped. So is any hole with a point outside the
        // outline's bounding box widened by tolerance. This is only a box test, not true
        // containment.
        if (holes.Count > 0)
        {
            Point2D max = new Point2D(double.MinValue, double.MinValue);
            Point2D min = new Point2D(double.MaxValue, double.MaxValue);
            foreach (Vector33 point in outline)
            {
                max.X = Math.Max(max.X, point.X);
                max.Y = Math.Max(max.Y, point.Y);
                min.X = Math.Min(min.X, point.X);
                min.Y = Math.Min(min.Y, point.Y);
            }

            double tolerance = 1e-10;
            var validHoles = new List<List<Vector33>>();
            foreach (List<Vector33> hole in holes)
            {
                if (hole.Count >= 3)
                {
                    if (hole.All(p => min.X <= p.X + tolerance && p.X - tolerance <= max.X
                                      && min.Y <= p.Y + tolerance && p.Y - tolerance <= max.Y))
                    {
                        validHoles.Add(hole);
                    }
                }
            }
            holes = validHoles;
        }

        var mesh = new TriangleMesh2();
        // Vertices per layer. A side-wall quad uses i + vertexCount to reach the same point in the
        // next layer. For example, an outline of 4 and one hole of 3 give 7, so vertex 2 of layer
        // 0 links to vertex 9 of layer 1.
        int vertexCount = outline.Count + holes.Sum(hole => hole.Count);
        int layerCount = transforms.Count;
        for (int layer = 0; layer < layerCount; layer++)
        {
            Matrix4 transform = transforms[layer];
            // The last layer has no following layer to connect to, so it only adds its vertices.
            if (layer < layerCount - 1)
            {
                AddSideWalls(outline, vertexCount, transform, mesh);
                foreach (List<Vector33> hole in holes)
                {
                    AddSideWalls(hole, vertexCount, transform, mesh);
                }
            }
            else
            {
                AddVertices(outline, transform, mesh);
                foreach (List<Vector33> hole in holes)
                {
                    AddVertices(hole, transform, mesh);
                }
            }
        }

        var contours = new List<List<Vector33>> { outline };
        contours.AddRange(holes);
        // Indices come in groups of four. A -1 in the fourth slot marks a triangle instead of a
        // quad.
        int[] indices = VertexIndexer.BuildIndices(contours, 4, FontKind.Default, MeshOptions.None);
        // Index of the last layer's first vertex. With a stride of 7 and 3 transforms, the offset
        // is 14.
        int offset = vertexCount * (layerCount - 1);
        // The bound i < Length - 3 keeps i + 3 in range. A trailing group shorter than four is
        // ignored.
        for (int i = 0; i < indices.Length - 3; i += 4)
        {
            if (indices[i + 3] == -1)
            {
                // The first-layer cap uses the opposite vertex order from the last-layer cap, so
                // the two caps face opposite ways.
                mesh.AddTriangle(indices[i], indices[i + 2], indices[i + 1]);
                mesh.AddTriangle(indices[i] + offset, indices[i + 1] + offset, indices[i + 2] + offset);
            }
            else
            {
                mesh.AddDelaunayQuad(indices[i], indices[i + 3], indices[i + 2], indices[i + 1]);
                mesh.AddDelaunayQuad(indices[i] + offset, indices[i + 1] + offset, indices[i + 2] + offset, indices[i + 3] + offset);
            }
        }

        if (mesh.TriangleCount() <= 0)
        {
            return null;
        }
        return mesh;
    }

    private static void AddVertices(List<Vector33> points, Matrix4 transform, TriangleMesh2 mesh)
    {
        foreach (Vector33 point in points)
        {
            mesh.AddVertex(transform.TransformPoint(point));
        }
    }

    private static void AddSideWalls(List<Vector33> points, int layerStride, Matrix4 transform, TriangleMesh2 mesh)
    {
        // start is read before the new vertices are added, so current and next index this
        // contour's fresh vertices. next wraps back to start to close the ring.
        int start = mesh.VertexCount();
        AddVertices(points, transform, mesh);
        for (int i = 0; i < points.Count; i++)
        {
            int current = start + i;
            int next = start + (i + 1) % points.Count;
            mesh.AddQuad(current + layerStride, current, next, next + layerStride);
        }
    }
}
