/*
 * Triangulates polygons given as point groups and returns index arrays. The 2D overloads lift
 * points to Z = 0 and delegate to the 3D ones. CreateMesh shifts every point by an origin, numbers
 * the input points 0, 1, 2… across all groups in their Weld field, and adds each group as a
 * polygon. After Mesh.Triangulate, ToIndices replaces each mesh vertex index with that vertex's
 * Weld number.
 */
using System.Collections.Generic;
using System.Linq;

internal sealed class VertexIndexer
{
    private static object CombineFirst(TessellationData data, object[] vertexData, float[] weights)
    {
        return vertexData.Length == 0 ? null : vertexData[0];
    }

    private static object CombineNone(TessellationData data, object[] vertexData, float[] weights)
    {
        return null;
    }

    public static int[] IndexVertices(List<List<Point2D>> groups, FontKind kind)
    {
        return IndexVertices(groups.Select(g => g.Select(p => new Vector33(p.X, p.Y, 0d)).ToList()).ToList(), kind, MeshOptions.None);
    }

    public static int[] IndexVertices(List<List<Vector33>> groups, FontKind kind, MeshOptions options)
    {
        return BuildIndices(groups, 3, kind, options);
    }

    public static int[] BuildIndices(List<List<Point2D>> groups, int precision, out List<Point2D> positions, FontKind kind)
    {
        List<Vector33> points;
        var indices = BuildIndices(groups.Select(g => g.Select(p => new Vector33(p.X, p.Y, 0d)).ToList()).ToList(), precision, out points, kind);
        positions = points.Select(p => new Point2D(p.X, p.Y)).ToList();
        return indices;
    }

    public static int[] BuildIndices(List<List<Vector33>> groups, int precision, out List<Vector33> positions, FontKind kind)
    {
        Vector33 origin;
        var mesh = CreateMesh(groups, out origin, MeshOptions.None);
        // CombineNone is the combine callback here, and the loop below treats vertices still
        // holding a null Weld as ones not taken from the input.
        mesh.Triangulate(kind, WindingRule.Default, precision, new MethodInvoker(CombineNone), default(TessellationData));

        var offset = 0;
        // offset is the total number of input points: groups of 4 and 3 give 7, so the first extra
        // vertex is numbered 7 and positions[0] holds its coordinates.
        groups.ForEach(g => offset += g.Count);

        positions = new List<Vector33>();
        var added = 0;
        for (var i = 0; i < mesh.GetVertices().Length; i++)
        {
            if (mesh.GetVertices()[i].Weld == null)
            {
                mesh.GetVertices()[i].Weld = offset + added++;
                // Adding origin back restores absolute coordinates; positions lists only the extra
                // vertices, never the input points.
                positions.Add(new Vector33(mesh.GetVertices()[i].Position.X, mesh.GetVertices()[i].Position.Y, mesh.GetVertices()[i].Position.Z) + origin);
            }
        }

        return ToIndices(mesh);
    }

    public static int[] BuildIndices(List<List<Vector33>> groups, int precision, FontKind kind, MeshOptions options)
    {
        var mesh = CreateMesh(groups, options);
        mesh.Triangulate(kind, WindingRule.Default, precision, new MethodInvoker(CombineFirst), default(TessellationData));
        return ToIndices(mesh);
    }

    private static Mesh CreateMesh(List<List<Vector33>> groups, out Vector33 origin, MeshOptions options)
    {
        var mesh = new Mesh();
        var index = 0;
        var hasOrigin = false;
        origin = Vector33.Zero();
        foreach (var group in groups)
        {
            var points = new BgPoint[group.Count];
            // The origin is the first point of the first non-empty group; subtracting it before
            // the float cast keeps values small, so less precision is lost for points far from
            // zero.
            if (!hasOrigin && points.Length != 0)
            {
                hasOrigin = true;
                origin = group[0];
            }
            for (var j = 0; j < points.Length; j++)
            {
                points[j].Position.X = (float)(group[j].X - origin.X);
                points[j].Position.Y = (float)(group[j].Y - origin.Y);
                points[j].Position.Z = (float)(group[j].Z - origin.Z);
                points[j].Weld = index++;
            }
            mesh.AddPolygon(points, options);
        }
        return mesh;
    }

    private static Mesh CreateMesh(List<List<Vector33>> groups, MeshOptions options)
    {
        return CreateMesh(groups, out _, options);
    }

    private static int[] ToIndices(Mesh mesh)
    {
        // A mesh with no vertices yields an empty array; -1 entries in the vertex index list are
        // passed through unchanged.
        if (mesh.GetVertexCount() == 0)
        {
            return new int[0];
        }
        var indices = new int[mesh.GetVertexIndices().Length];
        for (var i = 0; i < mesh.GetVertexIndices().Length; i++)
        {
            var vi = mesh.GetVertexIndices()[i];
            indices[i] = vi == -1 ? -1 : (int)mesh.GetVertices()[vi].Weld;
        }
        return indices;
    }
}
