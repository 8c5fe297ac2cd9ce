/*
 * Holds an indexed surface of shared vertex positions and faces that are either triangles or
 * quads, and edits, cleans, measures and exports it. Faces store vertex indices, so any step that
 * reorders or drops vertices has to rewrite every face, as Append, RemoveUnusedVertices and
 * WeldVertices do. A bounding box is cached lazily and cleared by vertex edits. Quad handling
 * recurs throughout: area, normal and moment treat a quad as the two triangles that share its
 * first-to-third diagonal, and export writes it as two triangles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// Vertex order inside each face sets its winding; Flip reverses it, while Canonicalize may reverse
/// it on purpose so that faces wound either way compare equal.
/// </summary>
internal sealed class TriangleMesh2
{
    /// <summary>
    /// Cached box, null until GetBounds builds it; vertex-changing methods reset it to null, except
    /// Translate, which shifts it.
    /// </summary>
    private BoundingBox2 bounds;
    private List<Vector33> vertices = new List<Vector33>();
    /// <summary>
    /// Mixed list of triangles and quads, told apart by Triangle.IsQuad.
    /// </summary>
    private List<Triangle> triangles = new List<Triangle>();

    public TriangleMesh2()
    {
    }

    /// <summary>
    /// Only presizes both lists; the mesh still starts empty.
    /// </summary>
    public TriangleMesh2(int vertexCapacity, int triangleCapacity)
    {
        vertices.Capacity = vertexCapacity;
        triangles.Capacity = triangleCapacity;
    }

    /// <summary>
    /// The box covers every stored vertex, including ones no face uses, so adding faces never
    /// invalidates it.
    /// </summary>
    public BoundingBox2 GetBounds()
    {
        if (bounds == null)
        {
            bounds = new BoundingBox2();
            foreach (Vector33 vertex in vertices)
            {
                bounds.Include(vertex);
            }
        }
        return bounds;
    }

    /// <summary>
    /// Vertices get indices 0 to 3 in argument order, and the single face is stored as a quad, not
    /// split.
    /// </summary>
    public static TriangleMesh2 CreateQuad(Vector33 first, Vector33 second, Vector33 third, Vector33 fourth)
    {
        TriangleMesh2 mesh = new TriangleMesh2(4, 1);
        mesh.AddVertex(first);
        mesh.AddVertex(second);
        mesh.AddVertex(third);
        mesh.AddVertex(fourth);
        mesh.AddQuad(0, 1, 2, 3);
        return mesh;
    }

    public IEnumerable<Vector33> EnumerateVertices()
    {
        return vertices.AsEnumerable();
    }

    public IReadOnlyList<Triangle> GetTriangles()
    {
        return triangles;
    }

    public int VertexCount()
    {
        return vertices.Count;
    }

    public int TriangleCount()
    {
        return triangles.Count;
    }

    /// <summary>
    /// Counts a quad as two triangles, matching how ExportToFile writes quads.
    /// </summary>
    public int CountWeightedTriangles()
    {
        int count = 0;
        foreach (Triangle triangle in triangles)
        {
            count += triangle.IsQuad() ? 2 : 1;
        }
        return count;
    }

    /// <summary>
    /// Copies the other mesh's vertices after this mesh's own and shifts its face indices by the
    /// old vertex count; with 10 existing vertices, a face (0,1,2) from the other mesh becomes
    /// (10,11,12).
    /// </summary>
    public void Append(TriangleMesh2 other)
    {
        int offset = vertices.Count;
        foreach (Vector33 vertex in other.EnumerateVertices())
        {
            vertices.Add(vertex);
        }
        foreach (Triangle triangle in other.GetTriangles())
        {
            triangles.Add(triangle.IsQuad()
                ? new Triangle(offset + triangle.First(), offset + triangle.Second(), offset + triangle.Third(), triangle.Fourth() + offset)
                : new Triangle(offset + triangle.First(), offset + triangle.Second(), offset + triangle.Third()));
        }
        // New vertices may lie outside the cached box, so it is dropped and rebuilt on demand.
        bounds = null;
    }

    /// <summary>
    /// Returns the new vertex's index, which is the value faces must use to refer to it.
    /// </summary>
    public int AddVertex(Vector33 vertex)
    {
        int index = vertices.Count;
        vertices.Add(vertex);
        bounds = null;
        return index;
    }

    public void AddTriangle(int first, int second, int third)
    {
        triangles.Add(new Triangle(first, second, third));
    }

    /// <summary>
    /// Skips the face only when the cross product is exactly zero, meaning repeated or collinear
    /// points; a nearly flat sliver is still added.
    /// </summary>
    public void AddTriangleIfNonDegenerate(int first, int second, int third)
    {
        Vector33 edge1 = vertices[second] - vertices[first];
        Vector33 edge2 = vertices[third] - vertices[second];
        Vector33 cross = Vector33.Cross(edge1, edge2);
        if (cross.LengthSquared() == 0d)
        {
            return;
        }
        triangles.Add(new Triangle(first, second, third));
    }

    /// <summary>
    /// Splits the quad both ways, along first–third (normal1, normal2) and second–fourth (normal3,
    /// normal4). It tests the split whose two halves have the closer cross-product lengths, that
    /// is, the closer areas, and calls the quad planar when their unit normals' dot product exceeds
    /// the threshold.
    /// </summary>
    private bool IsPlanarQuad(Triangle quad, double threshold)
    {
        Vector33 normal1 = Vector33.Cross(vertices[quad.Second()] - vertices[quad.First()], vertices[quad.Third()] - vertices[quad.Second()]);
        Vector33 normal2 = Vector33.Cross(vertices[quad.Fourth()] - vertices[quad.Third()], vertices[quad.First()] - vertices[quad.Fourth()]);
        Vector33 normal3 = Vector33.Cross(vertices[quad.Second()] - vertices[quad.First()], vertices[quad.Fourth()] - vertices[quad.Second()]);
        Vector33 normal4 = Vector33.Cross(vertices[quad.Third()] - vertices[quad.Second()], vertices[quad.Fourth()] - vertices[quad.Third()]);
        if (Math.Abs(normal1.Length() - normal2.Length()) < Math.Abs(normal3.Length() - normal4.Length()))
        {
            return normal1.Normalized.Dot(normal2.Normalized) > threshold;
        }
        return normal3.Normalized.Dot(normal4.Normalized) > threshold;
    }

    /// <summary>
    /// Convex when every turn between consecutive edges points along the quad's overall normal; a
    /// zero turn from collinear edges still counts as convex.
    /// </summary>
    private bool IsConvexQuad(Triangle quad)
    {
        Vector33 normal = GetTriangleNormal(quad);
        Vector33 edge1 = vertices[quad.Second()] - vertices[quad.First()];
        Vector33 edge2 = vertices[quad.Third()] - vertices[quad.Second()];
        Vector33 edge3 = vertices[quad.Fourth()] - vertices[quad.Third()];
        Vector33 edge4 = vertices[quad.First()] - vertices[quad.Fourth()];
        if (Vector33.Cross(edge1, edge2).Dot(normal) >= 0d)
        {
            if (Vector33.Cross(edge2, edge3).Dot(normal) >= 0d)
            {
                if (Vector33.Cross(edge3, edge4).Dot(normal) >= 0d)
                {
                    return Vector33.Cross(edge4, edge1).Dot(normal) >= 0d;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Keeps four points as one quad only when they are flat and convex; otherwise it stores two
    /// triangles split along the diagonal that its area tests pick.
    /// </summary>
    public void AddDelaunayQuad(int first, int second, int third, int fourth)
    {
        Triangle quad = new Triangle(first, second, third, fourth);
        Vector33 normal = GetTriangleNormal(quad);
        // Rejects quads whose combined normal cannot be formed, such as ones whose points all lie
        // on a line.
        if (!normal.IsValid() || GetTriangleNormal(quad) == Vector33.Zero())
        {
            return;
        }
        // 0.9995 is the cosine of roughly 1.8 degrees, the largest bend allowed between the two
        // halves for the quad to be kept whole.
        if (IsPlanarQuad(quad, 0.9995) && IsConvexQuad(quad))
        {
            triangles.Add(quad);
            return;
        }
        // area1 and area2 are twice the areas of triangles (first,second,third) and
        // (third,fourth,first) across diagonal first–third; area3 and area4 are the same for
        // (fourth,first,second) and (second,third,fourth) across diagonal second–fourth.
        Vector33 edge1 = vertices[second] - vertices[first];
        Vector33 edge2 = vertices[third] - vertices[second];
        Vector33 edge3 = vertices[fourth] - vertices[third];
        Vector33 edge4 = vertices[first] - vertices[fourth];
        normal = Vector33.Cross(edge1, edge2);
        double area1 = normal.Length();
        normal = Vector33.Cross(edge3, edge4);
        double area2 = normal.Length();
        normal = Vector33.Cross(edge4, edge1);
        double area3 = normal.Length();
        normal = Vector33.Cross(edge2, edge3);
        double area4 = normal.Length();
        bool splitFirstDiagonal;
        // When both splits give nearly the same total area, the smaller total wins; otherwise it
        // chooses the split whose two halves are closer in size.
        if (Math.Abs(area1 + area2 - (area3 + area4)) < 1e-10)
        {
            splitFirstDiagonal = area1 + area2 < area3 + area4;
        }
        else
        {
            splitFirstDiagonal = Math.Abs(area1 - area2) < Math.Abs(area3 - area4);
        }
        // Either half is dropped if degenerate, so a split can add zero, one or two triangles.
        if (splitFirstDiagonal)
        {
            AddTriangleIfNonDegenerate(first, second, third);
            AddTriangleIfNonDegenerate(first, third, fourth);
            return;
        }
        AddTriangleIfNonDegenerate(first, second, fourth);
        AddTriangleIfNonDegenerate(second, third, fourth);
    }

    public void AddQuad(int first, int second, int third, int fourth)
    {
        triangles.Add(new Triangle(first, second, third, fourth));
    }

    public Vector33 GetVertex(int index)
    {
        return vertices[index];
    }

    public void SetVertex(int index, Vector33 vertex)
    {
        vertices[index] = vertex;
        bounds = null;
    }

    /// <summary>
    /// All positions shift by the same amount, so the cached box is moved instead of being thrown
    /// away and rebuilt.
    /// </summary>
    public void Translate(Vector33 offset)
    {
        for (int i = 0; i < vertices.Count; i++)
        {
            vertices[i] += offset;
        }
        if (bounds != null)
        {
            bounds.Min += offset;
            bounds.Max += offset;
        }
    }

    /// <summary>
    /// A general matrix can rotate or scale, so a shifted box would be wrong and the cache is
    /// cleared.
    /// </summary>
    public void Transform(Matrix4 matrix)
    {
        for (int i = 0; i < vertices.Count; i++)
        {
            vertices[i] = matrix.TransformPoint(vertices[i]);
        }
        bounds = null;
    }

    /// <summary>
    /// Half the cross-product length gives triangle area; a quad adds its second half
    /// (first,third,fourth), which is exact only for a flat quad.
    /// </summary>
    public double GetTriangleArea(Triangle triangle)
    {
        Vector33 a = vertices[triangle.First()];
        Vector33 b = vertices[triangle.Second()];
        Vector33 c = vertices[triangle.Third()];
        Vector33 cross = Vector33.Cross(b - a, c - a);
        double area = cross.Length() / 2d;
        if (triangle.IsQuad())
        {
            Vector33 d = vertices[triangle.Fourth()];
            cross = Vector33.Cross(c - a, d - a);
            area += cross.Length() / 2d;
        }
        return area;
    }

    /// <summary>
    /// The cross products are summed before normalizing, so for a quad the larger half has more
    /// weight.
    /// </summary>
    public Vector33 GetTriangleNormal(Triangle triangle)
    {
        Vector33 a = vertices[triangle.First()];
        Vector33 b = vertices[triangle.Second()];
        Vector33 c = vertices[triangle.Third()];
        Vector33 normal = Vector33.Cross(b - a, c - a);
        if (triangle.IsQuad())
        {
            Vector33 d = vertices[triangle.Fourth()];
            normal += Vector33.Cross(c - a, d - a);
        }
        return normal.Normalized;
    }

    /// <summary>
    /// Sums the signed volumes of tetrahedra formed by each face and origin. Example: face
    /// (1,0,0),(0,1,0),(0,0,1) with origin at zero has cross (1,1,1) and dot 1, adding 1/6. For a
    /// closed, consistently wound mesh the total is the enclosed volume whatever the origin, with
    /// its sign set by winding.
    /// </summary>
    public double ComputeMoment(Vector33 origin)
    {
        double moment = 0d;
        foreach (Triangle triangle in GetTriangles())
        {
            Vector33 a = vertices[triangle.First()];
            Vector33 b = vertices[triangle.Second()];
            Vector33 c = vertices[triangle.Third()];
            Vector33 cross = Vector33.Cross(b - a, c - a);
            moment += Vector33.Dot(a - origin, cross) / 6d;
            if (!triangle.IsQuad())
            {
                continue;
            }
            cross = Vector33.Cross(c - a, vertices[triangle.Fourth()] - a);
            moment += Vector33.Dot(a - origin, cross) / 6d;
        }
        return moment;
    }

    /// <summary>
    /// Swapping the first two indices reverses the cyclic order; quad (a,b,c,d) becomes (b,a,d,c),
    /// which is (a,d,c,b) rotated.
    /// </summary>
    private Triangle Flip(Triangle triangle)
    {
        if (triangle.IsQuad())
        {
            return new Triangle(triangle.Second(), triangle.First(), triangle.Fourth(), triangle.Third());
        }
        return new Triangle(triangle.Second(), triangle.First(), triangle.Third());
    }

    public void FlipTriangleAt(int index)
    {
        triangles[index] = Flip(triangles[index]);
    }

    public void FlipAllTriangles()
    {
        for (int i = 0; i < TriangleCount(); i++)
        {
            FlipTriangleAt(i);
        }
    }

    /// <summary>
    /// Appends a reversed copy of each face so both sides face outward; the loop bound is read once
    /// so the new copies are not flipped again.
    /// </summary>
    public void DuplicateTriangles()
    {
        int count = TriangleCount();
        // Presizing avoids repeated reallocation while the list doubles.
        triangles.Capacity = 2 * count;
        for (int i = 0; i < count; i++)
        {
            triangles.Add(Flip(triangles[i]));
        }
    }

    /// <summary>
    /// Rotates the indices without changing winding so the smallest index comes first; (5,2,7)
    /// becomes (2,7,5). The -1 marker of a plain triangle is left out of the minimum.
    /// </summary>
    private Triangle RotateToLowestIndex(Triangle triangle)
    {
        int lowest = Math.Min(triangle.First(), Math.Min(triangle.Second(), triangle.IsQuad() ? Math.Min(triangle.Third(), triangle.Fourth()) : triangle.Third()));
        if (triangle.Second() == lowest)
        {
            if (!triangle.IsQuad())
            {
                return new Triangle(triangle.Second(), triangle.Third(), triangle.First());
            }
            return new Triangle(triangle.Second(), triangle.Third(), triangle.Fourth(), triangle.First());
        }
        if (triangle.Third() == lowest)
        {
            if (!triangle.IsQuad())
            {
                return new Triangle(triangle.Third(), triangle.First(), triangle.Second());
            }
            return new Triangle(triangle.Third(), triangle.Fourth(), triangle.First(), triangle.Second());
        }
        if (triangle.Fourth() == lowest)
        {
            return new Triangle(triangle.Fourth(), triangle.First(), triangle.Second(), triangle.Third());
        }
        return triangle;
    }

    private void SortTriangles()
    {
        for (int i = 0; i < TriangleCount(); i++)
        {
            triangles[i] = RotateToLowestIndex(triangles[i]);
        }
        // Orders faces lexicographically by all four slots, so a triangle (Fourth = -1) sorts
        // before a quad that shares its first three indices.
        triangles.Sort((left, right) =>
        {
            int result = left.First().CompareTo(right.First());
            if (result == 0)
            {
                result = left.Second().CompareTo(right.Second());
            }
            if (result == 0)
            {
                result = left.Third().CompareTo(right.Third());
            }
            if (result == 0)
            {
                result = left.Fourth().CompareTo(right.Fourth());
            }
            return result;
        });
    }

    /// <summary>
    /// Relies on the sort placing identical faces next to each other, then compacts unique faces to
    /// the front in one pass.
    /// </summary>
    public void RemoveDuplicateTriangles()
    {
        if (TriangleCount() < 2)
        {
            return;
        }
        SortTriangles();
        int kept = 1;
        Triangle previous = triangles[0];
        for (int i = 1; i < TriangleCount(); i++)
        {
            Triangle current = triangles[i];
            // All four slots are compared, so a triangle and a quad never count as duplicates.
            if (current.First() != previous.First() || current.Second() != previous.Second() || current.Third() != previous.Third() || current.Fourth() != previous.Fourth())
            {
                triangles[kept++] = current;
                previous = current;
            }
        }
        // Cuts off the leftover tail after compaction.
        triangles.RemoveRange(kept, TriangleCount() - kept);
    }

    /// <summary>
    /// Brings each face to a single form. After rotation, a quad is rewritten as
    /// (first,fourth,third,second) and a triangle as (first,third,second) whenever that puts the
    /// smaller neighbour second. This reverses winding, so for example (0,2,1) and (0,1,2) both
    /// become (0,1,2) and are merged as duplicates.
    /// </summary>
    public void Canonicalize()
    {
        for (int i = 0; i < TriangleCount(); i++)
        {
            triangles[i] = RotateToLowestIndex(triangles[i]);
            Triangle triangle = triangles[i];
            if (triangle.IsQuad())
            {
                if (triangle.Fourth() < triangle.Second())
                {
                    triangles[i] = new Triangle(triangle.First(), triangle.Fourth(), triangle.Third(), triangle.Second());
                }
            }
            else if (triangle.Third() < triangle.Second())
            {
                triangles[i] = new Triangle(triangle.First(), triangle.Third(), triangle.Second());
            }
        }
        RemoveDuplicateTriangles();
    }

    /// <summary>
    /// Marks used vertices, compacts them in order, and rewrites face indices through the same
    /// array.
    /// </summary>
    public void RemoveUnusedVertices()
    {
        // Holds a 1 or 0 used-mark first, then the new index. Example: with 4 vertices of which
        // only 0, 2 and 3 are used, [1,0,1,1] becomes [0,0,1,2] and 3 vertices remain.
        int[] remap = new int[VertexCount()];
        foreach (Triangle triangle in triangles)
        {
            remap[triangle.First()] = 1;
            remap[triangle.Second()] = 1;
            remap[triangle.Third()] = 1;
            if (!triangle.IsQuad())
            {
                continue;
            }
            remap[triangle.Fourth()] = 1;
        }
        int kept = 0;
        // Each step copies the current vertex to the next free slot; an unused vertex's copy is
        // overwritten by the next used one.
        for (int i = 0; i < VertexCount(); i++)
        {
            vertices[kept] = vertices[i];
            if (remap[i] != 0)
            {
                remap[i] = kept;
                kept++;
            }
        }
        // When nothing was removed, indices already match and faces are not rewritten.
        if (kept != VertexCount())
        {
            vertices.RemoveRange(kept, VertexCount() - kept);
            for (int i = 0; i < TriangleCount(); i++)
            {
                Triangle triangle = triangles[i];
                int first = remap[triangle.First()];
                int second = remap[triangle.Second()];
                int third = remap[triangle.Third()];
                triangles[i] = triangle.IsQuad()
                    ? new Triangle(first, second, third, remap[triangle.Fourth()])
                    : new Triangle(first, second, third);
            }
        }
    }

    /// <summary>
    /// Returns the face with repeated indices taken out, or null if nothing with area is left. A
    /// quad is checked as halves (first,second,third) and (third,fourth,first). Example: (0,1,1,2)
    /// has a degenerate first half, second ≠ fourth, so it becomes triangle (0,2,1)… specifically
    /// (first,third,fourth) = (0,1,2).
    /// </summary>
    public static Triangle? TryNormalizeTriangle(Triangle triangle)
    {
        bool firstHalfDegenerate = triangle.First() == triangle.Second() || triangle.First() == triangle.Third() || triangle.Second() == triangle.Third();
        if (triangle.IsQuad())
        {
            bool secondHalfDegenerate = triangle.Third() == triangle.Fourth() || triangle.Third() == triangle.First() || triangle.Fourth() == triangle.First();
            // When both halves repeat an index, the quad falls through to return null.
            if (!firstHalfDegenerate || !secondHalfDegenerate)
            {
                if (triangle.Second() != triangle.Fourth())
                {
                    return firstHalfDegenerate
                        ? new Triangle(triangle.First(), triangle.Third(), triangle.Fourth())
                        : secondHalfDegenerate
                            ? new Triangle(triangle.First(), triangle.Second(), triangle.Third())
                            : triangle;
                }
                // Second equal to fourth folds the quad onto itself, so only one valid half is
                // kept.
                if (!firstHalfDegenerate)
                {
                    return new Triangle(triangle.First(), triangle.Second(), triangle.Third());
                }
                if (!secondHalfDegenerate)
                {
                    return new Triangle(triangle.First(), triangle.Third(), triangle.Fourth());
                }
            }
        }
        else if (!firstHalfDegenerate)
        {
            return triangle;
        }
        return null;
    }

    /// <summary>
    /// Merges vertices that are equal as dictionary keys and rewrites faces to the merged indices;
    /// with removeDegenerate, faces that collapse are reduced or dropped through
    /// TryNormalizeTriangle.
    /// </summary>
    public void WeldVertices(bool removeDegenerate)
    {
        int[] remap = new int[VertexCount()];
        Dictionary<Vector33, int> lookup = new Dictionary<Vector33, int>();
        List<Vector33> unique = new List<Vector33>();
        for (int i = 0; i < VertexCount(); i++)
        {
            int index;
            if (!lookup.TryGetValue(vertices[i], out index))
            {
                index = unique.Count;
                lookup[vertices[i]] = index;
                unique.Add(vertices[i]);
            }
            remap[i] = index;
        }
        // Without removeDegenerate, welding is skipped when it would remove 10% or fewer of the
        // vertices. With 100 vertices, 95 unique leaves the mesh unchanged (90 < 95), while 85
        // unique goes ahead.
        if (VertexCount() * 9 / 10 < unique.Count && !removeDegenerate)
        {
            return;
        }
        // Vertices are swapped before the loop, but remap still uses old indices, which is why it
        // was built first.
        vertices = unique;
        List<Triangle> kept = new List<Triangle>();
        for (int i = 0; i < TriangleCount(); i++)
        {
            Triangle triangle = triangles[i];
            int first = remap[triangle.First()];
            int second = remap[triangle.Second()];
            int third = remap[triangle.Third()];
            Triangle welded = triangle.IsQuad()
                ? new Triangle(first, second, third, remap[triangle.Fourth()])
                : new Triangle(first, second, third);
            // Without removal, faces are rewritten in place; with removal, a new list collects the
            // survivors and replaces the old one after the loop.
            if (!removeDegenerate)
            {
                triangles[i] = welded;
            }
            else
            {
                Triangle? normalized = TryNormalizeTriangle(welded);
                if (normalized.HasValue)
                {
                    kept.Add(normalized.Value);
                }
            }
        }
        if (removeDegenerate)
        {
            triangles = kept;
        }
    }

    /// <summary>
    /// Builds a mesh with its own lists; the face structs are copied by value.
    /// </summary>
    public TriangleMesh2 Clone()
    {
        TriangleMesh2 copy = new TriangleMesh2();
        copy.vertices.AddRange(vertices);
        copy.triangles.AddRange(triangles);
        // The box is cloned rather than shared because Translate changes the cached box in place.
        copy.bounds = bounds?.Clone();
        return copy;
    }

    /// <summary>
    /// Passes the lists through directly; allHits is handed on unchanged.
    /// </summary>
    public bool TryRayIntersect(Vector33 origin, Vector33 direction, out MeshRayCaster.RayHit[] hits, bool allHits)
    {
        return MeshRayCaster.CastRay(vertices, triangles, origin, direction, out hits, allHits);
    }

    /// <summary>
    /// Writes an ASCII text file made of resolved header lines that carry the vertex and face
    /// counts, then one line per vertex, then one line per triangle.
    /// </summary>
    public void ExportToFile(string path)
    {
        List<Vector33> points = vertices;
        TextWriter writer = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.ReadWrite), Encoding.ASCII);
        writer.WriteLine(StringResolver.ResolveString(194202027));
        writer.WriteLine(StringResolver.ResolveString(194201949));
        writer.WriteLine(StringResolver.ResolveString(194202344) + points.Count.ToString());
        writer.WriteLine(StringResolver.ResolveString(194201965));
        writer.WriteLine(StringResolver.ResolveString(194201876));
        writer.WriteLine(StringResolver.ResolveString(194201859));
        // The face count adds one per quad because each quad is written as two triangle lines.
        int faceCount = TriangleCount();
        foreach (Triangle triangle in triangles)
        {
            if (!triangle.IsQuad())
            {
                continue;
            }
            faceCount++;
        }
        writer.WriteLine(StringResolver.ResolveString(194202262) + faceCount.ToString());
        writer.WriteLine(StringResolver.ResolveString(194201809));
        writer.WriteLine(StringResolver.ResolveString(194201689));
        // A fresh NumberFormatInfo with an explicit decimal separator keeps the number text from
        // depending on the current culture.
        NumberFormatInfo format = new NumberFormatInfo();
        format.NumberDecimalSeparator = StringResolver.ResolveString(194123022);
        for (int i = 0; i < points.Count; i++)
        {
            Vector33 point = points[i];
            writer.WriteLine(point.X.ToString(format) + StringResolver.ResolveString(194124230) + point.Y.ToString(format) + StringResolver.ResolveString(194124230) + point.Z.ToString(format));
        }
        for (int i = 0; i < TriangleCount(); i++)
        {
            writer.WriteLine(string.Concat(
                StringResolver.ResolveString(194202242),
                triangles[i].First().ToString(),
                StringResolver.ResolveString(194124230),
                triangles[i].Second().ToString(),
                StringResolver.ResolveString(194124230),
                triangles[i].Third().ToString()));
            // The quad's second half is written as (third,fourth,first), the same split used for
            // area and normal.
            if (triangles[i].IsQuad())
            {
                writer.WriteLine(string.Concat(
                    StringResolver.ResolveString(194202242),
                    triangles[i].Third().ToString(),
                    StringResolver.ResolveString(194124230),
                    triangles[i].Fourth().ToString(),
                    StringResolver.ResolveString(194124230),
                    triangles[i].First().ToString()));
            }
        }
        writer.Close();
    }

    /// <summary>
    /// Value type of up to four vertex indices; Fourth() = -1 marks a plain triangle, so -1 cannot
    /// be a real quad index.
    /// </summary>
    public struct Triangle
    {
        private readonly int first;
        private readonly int second;
        private readonly int third;
        private readonly int fourth;

        public Triangle(int first, int second, int third)
        {
            this.first = first;
            this.second = second;
            this.third = third;
            fourth = -1;
        }

        public Triangle(int first, int second, int third, int fourth)
        {
            this.first = first;
            this.second = second;
            this.third = third;
            this.fourth = fourth;
        }

        public int First()
        {
            return first;
        }

        public int Second()
        {
            return second;
        }

        public int Third()
        {
            return third;
        }

        public int Fourth()
        {
            return fourth;
        }

        /// <summary>
        /// Treats any Fourth() value other than -1 as a quad, with no check that it is a valid
        /// index.
        /// </summary>
        public bool IsQuad()
        {
            return Fourth() != -1;
        }

        /// <summary>
        /// Yields the closed boundary in winding order: three edges for a triangle, four for a
        /// quad.
        /// </summary>
        public IEnumerable<MeshGraph.Edge> GetEdges()
        {
            yield return new MeshGraph.Edge(First(), Second());
            yield return new MeshGraph.Edge(Second(), Third());
            if (IsQuad())
            {
                yield return new MeshGraph.Edge(Third(), Fourth());
                yield return new MeshGraph.Edge(Fourth(), First());
            }
            else
            {
                yield return new MeshGraph.Edge(Third(), First());
            }
        }

        /// <summary>
        /// Yields three indices for a triangle and four for a quad, never the -1 marker.
        /// </summary>
        public IEnumerable<int> GetVertexIndices()
        {
            yield return First();
            yield return Second();
            yield return Third();
            if (IsQuad())
            {
                yield return Fourth();
            }
        }
    }
}
