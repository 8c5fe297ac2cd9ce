using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Stand-in, written for this project, for the polygon tessellator library VertexIndexer drives (no
/// tessellator package is served; stubs/Tessellator holds it with its vertex, position and option
/// types): AddPolygon takes contours; Triangulate lays them on their plane (the normal given, or
/// found from the contours), takes a contour inside an odd number of others as a hole of the one around it (even-odd), joins each outer contour with its holes and cuts it into
/// triangles by ear clipping. Each triangle is written as polySize indices, unused slots -1. Only
/// input vertices are used, so the combine callback is never needed.
/// </summary>
internal sealed class Mesh
{
    private readonly List<BgPoint[]> contours = new List<BgPoint[]>();
    private BgPoint[] vertices = new BgPoint[0];
    private int[] indices = new int[0];
    private double[] u;
    private double[] v;

    public void AddPolygon(BgPoint[] points, MeshOptions options)
    {
        contours.Add(points);
    }

    public BgPoint[] GetVertices() => vertices;

    public int GetVertexCount() => vertices.Length;

    public int[] GetVertexIndices() => indices;

    public void Triangulate(FontKind kind, WindingRule rule, int polySize, MethodInvoker combine, TessellationData normal)
    {
        var rings = new List<List<int>>();
        var all = new List<BgPoint>();
        foreach (BgPoint[] contour in contours)
        {
            rings.Add(Enumerable.Range(all.Count, contour.Length).ToList());
            all.AddRange(contour);
        }
        vertices = all.ToArray();
        Project(rings, normal);
        rings = rings.Where(r => r.Count >= 3 && Math.Abs(Area(r)) > 1e-12).ToList();
        int[] depth = rings.Select(r => rings.Count(o => o != r && Inside(o, r[0]))).ToArray();
        var output = new List<int>();
        for (int i = 0; i < rings.Count; i++)
        {
            if (depth[i] % 2 != 0)
            {
                continue;
            }
            List<int> outer = Oriented(rings[i], true);
            var holes = new List<List<int>>();
            for (int j = 0; j < rings.Count; j++)
            {
                if (depth[j] == depth[i] + 1 && Inside(rings[i], rings[j][0]))
                {
                    holes.Add(Oriented(rings[j], false));
                }
            }
            holes.Sort((a, b) => a.Max(p => u[p]).CompareTo(b.Max(p => u[p])) * -1);
            for (int h = 0; h < holes.Count; h++)
            {
                outer = Bridge(outer, holes[h], holes.Skip(h + 1));
            }
            foreach (int[] tri in Clip(outer))
            {
                output.AddRange(tri);
                for (int k = 3; k < polySize; k++)
                {
                    output.Add(-1);
                }
            }
        }
        indices = output.ToArray();
    }

    /// <summary>Plane coordinates, turned so that a contour counter-clockwise about the normal has a positive area.</summary>
    private void Project(List<List<int>> rings, TessellationData normal)
    {
        double nx = normal.X, ny = normal.Y, nz = normal.Z;
        if (nx == 0 && ny == 0 && nz == 0)
        {
            foreach (List<int> ring in rings)
            {
                for (int i = 0; i < ring.Count; i++)
                {
                    TessellationData a = vertices[ring[i]].Position, b = vertices[ring[(i + 1) % ring.Count]].Position;
                    nx += (a.Y - b.Y) * (a.Z + b.Z);
                    ny += (a.Z - b.Z) * (a.X + b.X);
                    nz += (a.X - b.X) * (a.Y + b.Y);
                }
            }
        }
        int axis = Math.Abs(nx) > Math.Abs(ny) ? (Math.Abs(nx) > Math.Abs(nz) ? 0 : 2) : (Math.Abs(ny) > Math.Abs(nz) ? 1 : 2);
        double sign = (axis == 0 ? nx : axis == 1 ? ny : nz) < 0 ? -1 : 1;
        u = new double[vertices.Length];
        v = new double[vertices.Length];
        for (int i = 0; i < vertices.Length; i++)
        {
            TessellationData p = vertices[i].Position;
            u[i] = axis == 0 ? p.Y : axis == 1 ? p.Z : p.X;
            v[i] = sign * (axis == 0 ? p.Z : axis == 1 ? p.X : p.Y);
        }
    }

    private double Area(List<int> ring)
    {
        double area = 0;
        for (int i = 0; i < ring.Count; i++)
        {
            int a = ring[i], b = ring[(i + 1) % ring.Count];
            area += u[a] * v[b] - u[b] * v[a];
        }
        return area / 2;
    }

    private List<int> Oriented(List<int> ring, bool counterClockwise)
    {
        var result = new List<int>(ring);
        if ((Area(ring) > 0) != counterClockwise)
        {
            result.Reverse();
        }
        return result;
    }

    private bool Inside(List<int> ring, int point)
    {
        bool inside = false;
        for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
        {
            int a = ring[i], b = ring[j];
            if ((v[a] > v[point]) != (v[b] > v[point]) && u[point] < (u[b] - u[a]) * (v[point] - v[a]) / (v[b] - v[a]) + u[a])
            {
                inside = !inside;
            }
        }
        return inside;
    }

    private double Cross(int a, int b, int c) => (u[b] - u[a]) * (v[c] - v[a]) - (v[b] - v[a]) * (u[c] - u[a]);

    private bool Same(int a, int b) => u[a] == u[b] && v[a] == v[b];

    private bool Crosses(int p, int q, int a, int b)
    {
        if (Same(p, a) || Same(p, b) || Same(q, a) || Same(q, b))
        {
            return false;
        }
        return Cross(p, q, a) * Cross(p, q, b) < 0 && Cross(a, b, p) * Cross(a, b, q) < 0;
    }

    /// <summary>Joins a hole into the ring through the nearest ring vertex the hole's rightmost vertex sees.</summary>
    private List<int> Bridge(List<int> ring, List<int> hole, IEnumerable<List<int>> others)
    {
        int m = hole.IndexOf(hole.OrderByDescending(p => u[p]).First());
        int at = -1;
        double best = double.MaxValue;
        var edges = new List<List<int>> { ring, hole };
        edges.AddRange(others);
        for (int i = 0; i < ring.Count; i++)
        {
            double d = Math.Pow(u[ring[i]] - u[hole[m]], 2) + Math.Pow(v[ring[i]] - v[hole[m]], 2);
            if (d < best && !edges.Any(e => e.Where((p, k) => Crosses(ring[i], hole[m], p, e[(k + 1) % e.Count])).Any()))
            {
                best = d;
                at = i;
            }
        }
        if (at < 0)
        {
            return ring;
        }
        var joined = ring.Take(at + 1).ToList();
        joined.AddRange(hole.Skip(m).Concat(hole.Take(m + 1)));
        joined.Add(ring[at]);
        joined.AddRange(ring.Skip(at + 1));
        return joined;
    }

    private IEnumerable<int[]> Clip(List<int> ring)
    {
        var left = new List<int>(ring);
        while (left.Count > 3)
        {
            int ear = -1;
            for (int i = 0; i < left.Count && ear < 0; i++)
            {
                int a = left[(i + left.Count - 1) % left.Count], b = left[i], c = left[(i + 1) % left.Count];
                if (Cross(a, b, c) > 1e-12 && !left.Any(p => !Same(p, a) && !Same(p, b) && !Same(p, c) && Cross(a, b, p) >= 0 && Cross(b, c, p) >= 0 && Cross(c, a, p) >= 0))
                {
                    ear = i;
                }
            }
            if (ear < 0)
            {
                // Nothing left to cut cleanly (a flat or self-touching rest): drop its flattest corner.
                ear = Enumerable.Range(0, left.Count).OrderBy(i => Math.Abs(Cross(left[(i + left.Count - 1) % left.Count], left[i], left[(i + 1) % left.Count]))).First();
            }
            else
            {
                yield return new[] { left[(ear + left.Count - 1) % left.Count], left[ear], left[(ear + 1) % left.Count] };
            }
            left.RemoveAt(ear);
        }
        if (left.Count == 3 && Cross(left[0], left[1], left[2]) > 1e-12)
        {
            yield return left.ToArray();
        }
    }
}
