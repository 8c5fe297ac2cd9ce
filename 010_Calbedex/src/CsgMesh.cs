/*
 * Represents a polygon mesh as shared Vertex objects and Face2 polygons with cached planes and
 * boxes, and computes boolean combinations of two such meshes. A boolean operation first brings
 * both meshes into one offset frame. It then cuts each mesh's faces along the planes of
 * overlapping faces of the other mesh (SplitByMesh, SplitFace, FindCrossing). Next it casts a ray
 * from each piece against the other mesh as a TriangleMesh2 to class the piece as inside, outside
 * or coplanar (ClassifyFace). CollectFaces welds the kept pieces' vertices into a result mesh and
 * adds them as triangles or quads, skipping duplicates found through a first-vertex lookup.
 * Vertex.Index is scratch state written by several methods, so it is only meaningful right after
 * the method that last assigned it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class CsgMesh
{
    public sealed partial class Face2
    {
        /// <summary>
        /// Ordered corners; consecutive entries form the edges and the last wraps to the first.
        /// Vertex objects are shared by reference with the owning mesh and with other faces built
        /// from the same index, so moving one moves every face that uses it.
        /// </summary>
        public List<Vertex> Vertices;

        /// <summary>
        /// Set by ComputeNormal from the vertex order; Flip negates it and SplitFace copies it to
        /// the new piece without recomputing.
        /// </summary>
        public Vector33 Normal;

        /// <summary>
        /// Chosen so that Dot(Normal, p) + PlaneDistance is zero for points p on the face plane;
        /// DistanceToPlane and IntersectEdge rely on that sign convention.
        /// </summary>
        public double PlaneDistance;

        /// <summary>
        /// Must be refreshed with UpdateBounds after Vertices changes, because Overlaps and
        /// SplitByMesh use it to reject faces early.
        /// </summary>
        public Bounds Bounds;

        /// <summary>
        /// Passing false leaves Vertices null, so the caller must assign a list before using any
        /// other member; the default capacity of three fits a triangle.
        /// </summary>
        public Face2(bool createVertexList = true)
        {
            if (createVertexList)
            {
                Vertices = new List<Vertex>(3);
            }
        }

        /// <summary>
        /// Wraps any index into range, so -1 gives the last vertex and Count gives the first.
        /// Adding Count * 256 makes negative indices down to -256 * Count positive before %, since
        /// C# % keeps the dividend's sign: for Count 3, index -1 becomes 767 % 3 = 2.
        /// </summary>
        public Vertex VertexAt(int index)
        {
            return Vertices[(index + Vertices.Count * 256) % Vertices.Count];
        }

        public Vector33 Centroid()
        {
            Vector33 sum = Vector33.Zero();
            foreach (Vertex vertex in Vertices)
            {
                sum += vertex.Position;
            }
            return sum * (1f / Vertices.Count);
        }

        /// <summary>
        /// Averages the corners with the second vertex counted twice when there are at least three,
        /// so a triangle a, b, c gives (a + 2b + c) / 4. Since all weights are positive, for a
        /// convex face the point lies inside the face; ClassifyFace starts its rays from here.
        /// </summary>
        public Vector33 WeightedCenter()
        {
            Vector33 sum = Vector33.Zero();
            foreach (Vertex vertex in Vertices)
            {
                sum += vertex.Position;
            }
            if (Vertices.Count > 2)
            {
                sum += Vertices[1].Position;
            }
            return sum * (1f / (Vertices.Count + 1));
        }

        /// <summary>
        /// Sums cross products over a fan of triangles from vertex 0, which for a planar polygon
        /// equals twice its area along the normal, then normalizes. Example: (0,0,0), (1,0,0),
        /// (0,1,0) give cross((1,0,0),(0,1,0)) = (0,0,1) and PlaneDistance 0. With fewer than three
        /// vertices the sum stays zero.
        /// </summary>
        public void ComputeNormal()
        {
            Normal = Vector33.Zero();
            for (int i = 2; i < Vertices.Count; i++)
            {
                Normal += Vector33.Cross(Vertices[i - 1].Position - Vertices[0].Position, Vertices[i].Position - Vertices[0].Position);
            }
            Normal.Normalize();
            // Taken after normalizing, so DistanceToPlane reports distances in the units of the
            // positions.
            PlaneDistance = -Vector33.Dot(Normal, Vertices[0].Position);
        }

        /// <summary>
        /// Rebuilds from scratch; Reset inverts the box so the first Expand makes that point both
        /// corners.
        /// </summary>
        public void UpdateBounds()
        {
            Bounds.Reset();
            foreach (Vertex vertex in Vertices)
            {
                Bounds.Expand(vertex.Position);
            }
        }

        /// <summary>
        /// Reverses the winding and negates both plane terms, so the face points the other way over
        /// the same points. Bounds is left alone because the corners do not move. A new list is
        /// built, so other holders of the old list keep the old order.
        /// </summary>
        public void Flip()
        {
            List<Vertex> list = new List<Vertex>();
            for (int i = Vertices.Count - 1; i >= 0; i--)
            {
                list.Add(Vertices[i]);
            }
            Vertices = list;
            Normal = -Normal;
            PlaneDistance = -PlaneDistance;
        }

        /// <summary>
        /// Signed distance: positive on the side Normal points to (front) and negative behind,
        /// scaled by the length of Normal.
        /// </summary>
        public double DistanceToPlane(Vector33 point)
        {
            return Vector33.Dot(Normal, point) + PlaneDistance;
        }

        /// <summary>
        /// Three-way test with a dead band: with tolerance 0.01, distances 0.02, -0.02 and 0.005
        /// give Front, Back and Coplanar.
        /// </summary>
        public PlaneSide ClassifyPoint(Vector33 point, float tolerance)
        {
            double distance = DistanceToPlane(point);
            if (distance < -tolerance)
            {
                return PlaneSide.Back;
            }
            if (distance > tolerance)
            {
                return PlaneSide.Front;
            }
            return PlaneSide.Coplanar;
        }

        /// <summary>
        /// Solves for t where start + t * (end - start) meets the plane, then treats t * length as
        /// the distance from start along the edge. Returns -1 when that point is within tolerance
        /// of start or before it, 1 when it is within tolerance of end or past it, and otherwise 0
        /// with point set. Example: start 2 in front, end 2 behind, length 4: t = -2 / -4 = 0.5,
        /// and 2 lies strictly between tol and 4 - tol, so the midpoint is returned.
        /// </summary>
        public int IntersectEdge(Vector33 start, Vector33 end, out Vector33 point, float tolerance)
        {
            point = Vector33.Zero();
            Vector33 edge = end - start;
            double length = edge.Length();
            double t = -(Vector33.Dot(Normal, start) + PlaneDistance) / Vector33.Dot(Normal, edge);
            if (t * length < tolerance)
            {
                return -1;
            }
            if (t * length > length - tolerance)
            {
                return 1;
            }
            point = start + edge * t;
            return 0;
        }

        /// <summary>
        /// Tests whether other's vertices reach both sides of this plane. previous is replaced only
        /// while it is Coplanar, so it settles on the side of the first off-plane vertex, and each
        /// later vertex is compared with that side rather than with its neighbour; no closing edge
        /// is needed. In strict mode any Coplanar vertex also returns true. A face with one vertex
        /// returns false.
        /// </summary>
        public bool HasCrossing(Face2 other, bool strict, float tolerance)
        {
            PlaneSide previous = ClassifyPoint(other.Vertices[0].Position, tolerance);
            for (int i = 1; i < other.Vertices.Count; i++)
            {
                PlaneSide current = ClassifyPoint(other.Vertices[i].Position, tolerance);
                bool crossing = (previous == PlaneSide.Front && current == PlaneSide.Back) || (previous == PlaneSide.Back && current == PlaneSide.Front);
                bool touching = previous == PlaneSide.Coplanar || current == PlaneSide.Coplanar;
                if ((strict && (crossing || touching)) || (!strict && crossing))
                {
                    return true;
                }
                if (previous == PlaneSide.Coplanar)
                {
                    previous = current;
                }
            }
            return false;
        }

        /// <summary>
        /// Box rejection first, then strict plane tests both ways: each face must have vertices on
        /// or across the other's plane. The reverse test uses zero tolerance, so there only
        /// distances of exactly zero count as Coplanar.
        /// </summary>
        public bool Overlaps(Face2 other, float tolerance)
        {
            if (!Bounds.Intersects(other.Bounds, tolerance))
            {
                return false;
            }
            return HasCrossing(other, true, tolerance) && other.HasCrossing(this, true, 0f);
        }
    }

    /// <summary>
    /// Mutable corner shared by reference between faces. Faces and ContainsFace compare vertices by
    /// reference, so two Vertex objects at one position remain distinct corners until
    /// FindOrAddVertex welds them.
    /// </summary>
    public sealed class Vertex
    {
        public Vector33 Position;

        /// <summary>
        /// Set for cut points created in FindCrossing and for existing corners that SplitFace finds
        /// within tolerance of a cutting plane. Both FindOrAddVertex overloads weld only by this
        /// flag: the position overload reuses flagged vertices only, and the vertex overload
        /// requires matching flags.
        /// </summary>
        public bool IsOnCut;

        /// <summary>
        /// Scratch slot holding a position in some vertex list, written by AssignVertexIndices,
        /// Clone, Merge, CollectFaces and RemoveUnusedVertices; -1 until one of them runs.
        /// </summary>
        public int Index = -1;

        public Vertex(Vector33 position)
        {
            Position = position;
        }
    }

    public struct Bounds
    {
        internal static Vector33 LowestValue = new Vector33(float.MinValue, float.MinValue, float.MinValue);

        internal static Vector33 HighestValue = new Vector33(float.MaxValue, float.MaxValue, float.MaxValue);

        public Vector33 Min;

        public Vector33 Max;

        public BoundingBox2 ToBoundingBox()
        {
            return new BoundingBox2(Min, Max);
        }

        /// <summary>
        /// Puts Min at the largest and Max at the smallest float, an inverted box. The first Expand
        /// then makes both corners that point, and an unexpanded box fails Intersects against any
        /// ordinary box.
        /// </summary>
        public void Reset()
        {
            Min = HighestValue;
            Max = LowestValue;
        }

        private static Vector33 ComponentMin(Vector33 first, Vector33 second)
        {
            return new Vector33(Math.Min(first.X, second.X), Math.Min(first.Y, second.Y), Math.Min(first.Z, second.Z));
        }

        private static Vector33 ComponentMax(Vector33 first, Vector33 second)
        {
            return new Vector33(Math.Max(first.X, second.X), Math.Max(first.Y, second.Y), Math.Max(first.Z, second.Z));
        }

        public void Expand(Bounds other)
        {
            Min = ComponentMin(Min, other.Min);
            Max = ComponentMax(Max, other.Max);
        }

        public void Expand(Vector33 point)
        {
            Min = ComponentMin(Min, point);
            Max = ComponentMax(Max, point);
        }

        /// <summary>
        /// Checks per-axis interval overlap with each interval grown by tolerance, so boxes that
        /// touch or are apart by less than tolerance count as intersecting. Example on X with
        /// tolerance 0.1: [0,1] and [1.05,2] pass because 1 + 0.1 &gt;= 1.05.
        /// </summary>
        public bool Intersects(Bounds other, float tolerance)
        {
            if (Min.X - tolerance <= other.Max.X && Max.X + tolerance >= other.Min.X && Min.Y - tolerance <= other.Max.Y && Max.Y + tolerance >= other.Min.Y && Min.Z - tolerance <= other.Max.Z)
            {
                return Max.Z + tolerance >= other.Min.Z;
            }
            return false;
        }
    }

    /// <summary>
    /// Faces grouped by their first vertex, filled by AddFace so that ContainsFace only scans faces
    /// starting at the same corner. Union and Difference clear it once collection is done.
    /// </summary>
    private Dictionary<Vertex, List<Face2>> faceLookup;

    /// <summary>
    /// Box over every entry of vertices, including ones no face uses; refreshed only by
    /// RecalculateBounds.
    /// </summary>
    private Bounds bounds;

    /// <summary>
    /// Optional spatial index over vertices, built only for large meshes. MoveTo and Merge drop it
    /// because the positions it was built from change. FindOrAddVertex falls back to a linear scan
    /// when it is null.
    /// </summary>
    private SpatialHash<Vertex> vertexHash;

    /// <summary>
    /// Frame origin of the stored positions: MoveTo changes it while shifting the positions, so
    /// Position + offset stays the same.
    /// </summary>
    private Vector33 offset;

    public List<Vertex> vertices = new List<Vertex>();

    public List<Face2> faces = new List<Face2>();

    /// <summary>
    /// Empty mesh at zero offset with an inverted box, filled afterwards by Clone and the boolean
    /// operations.
    /// </summary>
    private CsgMesh()
    {
        SetOffset(Vector33.Zero());
        bounds.Reset();
    }

    /// <summary>
    /// Copies each TriangleMesh2 vertex into one Vertex and builds a face per triangle or quad from
    /// its indices, so faces with a shared index share the same Vertex object. Positions are stored
    /// as given, relative to meshOffset.
    /// </summary>
    public CsgMesh(TriangleMesh2 mesh, Vector33 meshOffset)
    {
        SetOffset(meshOffset);
        foreach (Vector33 position in mesh.EnumerateVertices())
        {
            vertices.Add(new Vertex(position));
        }
        foreach (TriangleMesh2.Triangle triangle in mesh.GetTriangles())
        {
            Face2 face = new Face2();
            face.Vertices.Add(vertices[triangle.First()]);
            face.Vertices.Add(vertices[triangle.Second()]);
            face.Vertices.Add(vertices[triangle.Third()]);
            if (triangle.IsQuad())
            {
                face.Vertices.Add(vertices[triangle.Fourth()]);
            }
            face.ComputeNormal();
            face.UpdateBounds();
            faces.Add(face);
        }
        RecalculateBounds();
    }

    public Vector33 GetOffset()
    {
        return offset;
    }

    private void SetOffset(Vector33 value)
    {
        offset = value;
    }

    public BoundingBox2 GetBounds()
    {
        return bounds.ToBoundingBox();
    }

    /// <summary>
    /// Shifts each position by offset - target and then records target, so Position + offset is
    /// unchanged. Example: offset (10,0,0) and target (4,0,0) turn a vertex at (1,0,0) into
    /// (7,0,0), and 7 + 4 = 1 + 10. Planes and boxes are recomputed and the hash is dropped. A
    /// shift with squared length below float.Epsilon does nothing.
    /// </summary>
    public void MoveTo(Vector33 target)
    {
        Vector33 delta = GetOffset() - target;
        if (delta.LengthSquared() < float.Epsilon)
        {
            return;
        }
        foreach (Vertex vertex in vertices)
        {
            Vector33 position = vertex.Position + delta;
            vertex.Position = position;
        }
        foreach (Face2 face in faces)
        {
            face.ComputeNormal();
            face.UpdateBounds();
        }
        SetOffset(target);
        RecalculateBounds();
        vertexHash = null;
    }

    /// <summary>
    /// Moves this mesh into other's frame, then appends copies of other's vertices and faces. Each
    /// of other's vertices gets Index set to its copy's slot, overwriting other's own indices, and
    /// the face loop reads those slots to wire each corner to its copy. The copies start with
    /// IsOnCut false.
    /// </summary>
    public void Merge(CsgMesh other)
    {
        MoveTo(other.GetOffset());
        vertices.Capacity = other.vertices.Count + vertices.Count;
        foreach (Vertex vertex in other.vertices)
        {
            vertex.Index = vertices.Count;
            vertices.Add(new Vertex(vertex.Position));
        }
        faces.Capacity = other.faces.Count + faces.Count;
        foreach (Face2 face in other.faces)
        {
            Face2 copy = new Face2();
            for (int i = 0; i < face.Vertices.Count; i++)
            {
                copy.Vertices.Add(vertices[face.Vertices[i].Index]);
            }
            copy.ComputeNormal();
            copy.UpdateBounds();
            faces.Add(copy);
        }
        RecalculateBounds();
        vertexHash = null;
    }

    /// <summary>
    /// Makes a copy with new Vertex objects. As a side effect it writes this mesh's Index fields,
    /// using them as the map from each original to its copy while rebuilding faces. IsOnCut flags
    /// and the spatial hash are not carried over.
    /// </summary>
    public CsgMesh Clone()
    {
        CsgMesh clone = new CsgMesh();
        clone.SetOffset(GetOffset());
        clone.vertices.Capacity = vertices.Count;
        foreach (Vertex vertex in vertices)
        {
            vertex.Index = clone.vertices.Count;
            clone.vertices.Add(new Vertex(vertex.Position));
        }
        clone.faces.Capacity = faces.Count;
        foreach (Face2 face in faces)
        {
            Face2 copy = new Face2();
            for (int i = 0; i < face.Vertices.Count; i++)
            {
                copy.Vertices.Add(clone.vertices[face.Vertices[i].Index]);
            }
            copy.ComputeNormal();
            copy.UpdateBounds();
            clone.faces.Add(copy);
        }
        clone.RecalculateBounds();
        return clone;
    }

    /// <summary>
    /// Sizes the hash from the current mesh box, so bounds must be up to date, then inserts every
    /// vertex.
    /// </summary>
    private void BuildVertexHash()
    {
        CreateVertexHash(bounds.ToBoundingBox());
        foreach (Vertex vertex in vertices)
        {
            vertexHash.Add(vertex, vertex.Position.ToVector3());
        }
    }

    public int GetFaceCount()
    {
        return faces.Count;
    }

    /// <summary>
    /// Uses the largest box extent, padded by 3% and 10 units, as the hash size, with a third
    /// argument of 0.1% of that size but at least 0.001. Example: extents 100, 50 and 20 give size
    /// 113 and 0.113.
    /// </summary>
    private void CreateVertexHash(BoundingBox2 box)
    {
        float size = (float)Math.Max(box.SizeX(), Math.Max(box.SizeY(), box.SizeZ())) * 1.03f + 10f;
        vertexHash = new SpatialHash<Vertex>(size, box.GetCenter(), Math.Max(0.001f, size * 0.001f));
    }

    /// <summary>
    /// Renumbers vertices first so each Index matches its slot in the new mesh. Triangles go
    /// through AddTriangleIfNonDegenerate and quads through AddDelaunayQuad. Faces with fewer than
    /// three corners are dropped.
    /// </summary>
    public TriangleMesh2 ToTriangleMesh()
    {
        AssignVertexIndices();
        TriangleMesh2 mesh = new TriangleMesh2(vertices.Count, faces.Count);
        foreach (Vertex vertex in vertices)
        {
            mesh.AddVertex(vertex.Position);
        }
        foreach (Face2 face in faces)
        {
            if (face.Vertices.Count == 3)
            {
                mesh.AddTriangleIfNonDegenerate(face.Vertices[0].Index, face.Vertices[1].Index, face.Vertices[2].Index);
                continue;
            }
            if (face.Vertices.Count == 4)
            {
                mesh.AddDelaunayQuad(face.Vertices[0].Index, face.Vertices[1].Index, face.Vertices[2].Index, face.Vertices[3].Index);
                continue;
            }
            // Larger polygons are fanned from vertex 0 into quads (0,1,2,3), (0,3,4,5) and so on,
            // plus a closing triangle when two corners remain. Five corners give quad 0,1,2,3 and
            // triangle 0,3,4; six give quads 0,1,2,3 and 0,3,4,5.
            if (face.Vertices.Count > 4)
            {
                int i = 1;
                for (; i + 2 < face.Vertices.Count; i += 2)
                {
                    mesh.AddDelaunayQuad(face.Vertices[0].Index, face.Vertices[i].Index, face.Vertices[i + 1].Index, face.Vertices[i + 2].Index);
                }
                if (i + 1 < face.Vertices.Count)
                {
                    mesh.AddTriangleIfNonDegenerate(face.Vertices[0].Index, face.Vertices[i].Index, face.Vertices[i + 1].Index);
                }
            }
        }
        return mesh;
    }

    public void AssignVertexIndices()
    {
        for (int i = 0; i < vertices.Count; i++)
        {
            vertices[i].Index = i;
        }
    }

    /// <summary>
    /// Uses Index as a mark: -1 for every vertex, then 0 for any vertex a face references. Marked
    /// vertices are kept in order and renumbered to their new slots. Faces still work because they
    /// hold the same Vertex objects. Dropped vertices are also removed from the hash when one
    /// exists.
    /// </summary>
    private void RemoveUnusedVertices()
    {
        foreach (Vertex vertex in vertices)
        {
            vertex.Index = -1;
        }
        foreach (Face2 face in faces)
        {
            for (int i = 0; i < face.Vertices.Count; i++)
            {
                face.VertexAt(i).Index = 0;
            }
        }
        List<Vertex> list = new List<Vertex>(vertices.Count);
        for (int i = 0; i < vertices.Count; i++)
        {
            if (vertices[i].Index != -1)
            {
                vertices[i].Index = list.Count;
                list.Add(vertices[i]);
            }
            else
            {
                vertexHash?.Remove(vertices[i]);
            }
        }
        vertices = list;
    }

    /// <summary>
    /// Welds a cut point. It returns an existing IsOnCut vertex within tolerance (inclusive) of
    /// position, searching the hash neighbourhood if there is one and every vertex otherwise.
    /// Failing that, it appends a new unflagged vertex, which the caller then flags. A plain corner
    /// at the same place is never reused here.
    /// </summary>
    private Vertex FindOrAddVertex(Vector33 position, float tolerance)
    {
        ICollection<Vertex> candidates = (vertexHash != null) ? vertexHash.FindNear(position.ToVector3(), tolerance) : vertices;
        float toleranceSquared = tolerance * tolerance;
        foreach (Vertex candidate in candidates)
        {
            if (candidate.IsOnCut && (candidate.Position - position).LengthSquared() <= toleranceSquared)
            {
                return candidate;
            }
        }
        Vertex vertex = new Vertex(position);
        vertices.Add(vertex);
        if (vertexHash != null)
        {
            vertexHash.Add(vertex, position.ToVector3());
        }
        return vertex;
    }

    /// <summary>
    /// Welds an incoming vertex: the first candidate with the same IsOnCut flag within tolerance
    /// wins, and null candidates means every vertex is scanned. When none matches, the incoming
    /// object itself is appended and returned, so from then on it belongs to this mesh as well.
    /// </summary>
    private Vertex FindOrAddVertex(Vertex vertex, float tolerance, List<Vertex> candidates)
    {
        float toleranceSquared = tolerance * tolerance;
        foreach (Vertex candidate in candidates ?? vertices)
        {
            if (candidate.IsOnCut == vertex.IsOnCut && !((candidate.Position - vertex.Position).LengthSquared() > toleranceSquared))
            {
                return candidate;
            }
        }
        vertices.Add(vertex);
        if (vertexHash != null)
        {
            vertexHash.Add(vertex, vertex.Position.ToVector3());
        }
        return vertex;
    }

    /// <summary>
    /// Finds a face with the same corner objects in the same order from the same start; a reversed
    /// winding or a different starting corner does not match, which is why CollectFaces rotates
    /// each face to start at its lowest-index corner. With faceLookup set, the candidates already
    /// share corner 0, and the comparison below starts at index 1.
    /// </summary>
    private bool ContainsFace(Face2 face)
    {
        List<Face2> candidates = faces;
        if (faceLookup != null)
        {
            if (!faceLookup.TryGetValue(face.Vertices[0], out candidates))
            {
                return false;
            }
        }
        foreach (Face2 existing in candidates)
        {
            if (face.Vertices.Count != existing.Vertices.Count)
            {
                continue;
            }
            bool same = true;
            for (int i = 1; i < face.Vertices.Count; i++)
            {
                if (face.Vertices[i] != existing.Vertices[i])
                {
                    same = false;
                    break;
                }
            }
            if (same)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds a face from indices into vertices and drops it silently when an equal face exists.
    /// Otherwise it appends the face and files it in faceLookup under its first vertex, creating
    /// the dictionary on first use.
    /// </summary>
    private void AddFace(List<int> indices)
    {
        Face2 face = new Face2();
        foreach (int index in indices)
        {
            face.Vertices.Add(vertices[index]);
        }
        face.ComputeNormal();
        face.UpdateBounds();
        if (ContainsFace(face))
        {
            return;
        }
        faces.Add(face);
        if (faceLookup == null)
        {
            faceLookup = new Dictionary<Vertex, List<Face2>>();
        }
        if (!faceLookup.TryGetValue(face.Vertices[0], out var list))
        {
            list = new List<Face2>();
            faceLookup[face.Vertices[0]] = list;
        }
        list.Add(face);
    }

    /// <summary>
    /// Reads each corner's Index, so indices must already point into this mesh's vertices. Quads
    /// are passed through TriangleMesh2.TryNormalizeTriangle, whose result may be a quad or a
    /// triangle; a null result drops the face. Other polygons are fanned from vertex 0 into
    /// normalized triangles (0,i-1,i), so a pentagon gives (0,1,2), (0,2,3) and (0,3,4).
    /// </summary>
    private void AddFaceTriangulated(Face2 face)
    {
        if (face.Vertices.Count == 4)
        {
            TriangleMesh2.Triangle? normalized = TriangleMesh2.TryNormalizeTriangle(new TriangleMesh2.Triangle(face.VertexAt(0).Index, face.VertexAt(1).Index, face.VertexAt(2).Index, face.VertexAt(3).Index));
            if (normalized.HasValue)
            {
                TriangleMesh2.Triangle triangle = normalized.Value;
                if (triangle.IsQuad())
                {
                    List<int> list = new List<int>();
                    list.Add(triangle.First());
                    list.Add(triangle.Second());
                    list.Add(triangle.Third());
                    list.Add(triangle.Fourth());
                    AddFace(list);
                    return;
                }
                List<int> list2 = new List<int>();
                list2.Add(triangle.First());
                list2.Add(triangle.Second());
                list2.Add(triangle.Third());
                AddFace(list2);
            }
            return;
        }
        for (int i = 2; i < face.Vertices.Count; i++)
        {
            TriangleMesh2.Triangle? normalized = TriangleMesh2.TryNormalizeTriangle(new TriangleMesh2.Triangle(face.Vertices[0].Index, face.Vertices[i - 1].Index, face.Vertices[i].Index));
            if (normalized.HasValue)
            {
                TriangleMesh2.Triangle triangle = normalized.Value;
                List<int> list3 = new List<int>();
                list3.Add(triangle.First());
                list3.Add(triangle.Second());
                list3.Add(triangle.Third());
                AddFace(list3);
            }
        }
    }

    /// <summary>
    /// Covers every entry of vertices, including unused ones; an empty list keeps the inverted box
    /// from Reset.
    /// </summary>
    private void RecalculateBounds()
    {
        bounds.Reset();
        foreach (Vertex vertex in vertices)
        {
            bounds.Expand(vertex.Position);
        }
    }

    /// <summary>
    /// Walks from start by step (unwrapped; VertexAt wraps) until a corner is not Front. SplitFace
    /// calls it only when a Back corner exists, so the walk ends. It returns {index, next}: the
    /// last corner of the front piece and the first of the back piece. A Coplanar corner is both.
    /// At a Back corner the edge back to the last Front corner is cut: a cut near its start (-1)
    /// sets both to index, near its end (1) both to next, and otherwise (0) returns a welded,
    /// flagged cutVertex.
    /// </summary>
    private int[] FindCrossing(Face2 face, Face2 plane, float tolerance, int start, int step, out Vertex cutVertex)
    {
        cutVertex = null;
        int index = start;
        PlaneSide side = PlaneSide.Front;
        while (side == PlaneSide.Front)
        {
            index += step;
            side = plane.ClassifyPoint(face.VertexAt(index).Position, tolerance);
        }
        int next = index;
        index += (side == PlaneSide.Back) ? (-step) : 0;
        if (side == PlaneSide.Back)
        {
            switch (plane.IntersectEdge(face.VertexAt(index).Position, face.VertexAt(next).Position, out var point, tolerance))
            {
                case -1:
                    next = index;
                    break;
                case 1:
                    index = next;
                    break;
                case 0:
                    cutVertex = FindOrAddVertex(point, tolerance);
                    cutVertex.IsOnCut = true;
                    break;
            }
        }
        return new int[2] { index, next };
    }

    /// <summary>
    /// Builds one piece of a split polygon: optional startVertex, then the corners from from to to
    /// inclusive going forward with wraparound, then optional endVertex. Both bounds are folded
    /// into 0..count-1 first, so from 3 and to 1 on four corners give 3, 0, 1. When from is one
    /// past to, no corners are added.
    /// </summary>
    private List<Vertex> CollectLoop(Face2 face, int count, int from, int to, Vertex startVertex, Vertex endVertex)
    {
        List<Vertex> list = ((startVertex == null) ? new List<Vertex>() : new List<Vertex> { startVertex });
        int first = (from % count + count) % count;
        int stop = ((to + 1) % count + count) % count;
        for (int i = first; i % count != stop; i++)
        {
            list.Add(face.VertexAt(i));
        }
        if (endVertex != null)
        {
            list.Add(endVertex);
        }
        // Removes later entries that are the same object as the first (Vertex does not override
        // Equals), so a vertex that is both startVertex and a corner or endVertex appears once.
        for (int i = list.Count - 1; i > 0; i--)
        {
            if (list[0].Equals(list[i]))
            {
                list.RemoveAt(i);
            }
        }
        return list;
    }

    /// <summary>
    /// Cuts face by plane's plane. A first pass finds the farthest-front corner and the most
    /// negative distance, and flags corners within tolerance as IsOnCut even when no split follows.
    /// A face within tolerance of one side is left alone. Otherwise two walks from the
    /// farthest-front corner find where the outline leaves the front side in each direction. The
    /// front loop replaces face's corners and the back loop becomes a new face appended to faces.
    /// If either loop has fewer than three corners, the split is cancelled.
    /// </summary>
    private bool SplitFace(Face2 face, Face2 plane, float tolerance)
    {
        // Starts at the extreme float values so the first real distance replaces both.
        double maxDistance = float.MinValue;
        double minDistance = -maxDistance;
        int maxIndex = 0;
        int count = face.Vertices.Count;
        for (int i = 0; i < count; i++)
        {
            double distance = plane.DistanceToPlane(face.VertexAt(i).Position);
            if (distance > maxDistance)
            {
                maxIndex = i;
                maxDistance = distance;
            }
            if (distance < tolerance && distance > -tolerance)
            {
                face.VertexAt(i).IsOnCut = true;
            }
            if (distance < minDistance)
            {
                minDistance = distance;
            }
        }
        if (maxDistance < tolerance || minDistance > -tolerance)
        {
            return true;
        }
        // Example with corner distances 2, 1, -1, -2 and small tolerance: maxIndex is 0. The
        // backward walk meets v3, cuts edge v0-v3 at t = 0.5 into c1 and returns {0, -1}. The
        // forward walk passes v1, meets v2, cuts v1-v2 into c2 and returns {1, 2}. The front loop
        // is c1, v0, v1, c2 and the back loop is c2, v2, v3, c1.
        int[] before = FindCrossing(face, plane, tolerance, maxIndex, -1, out var cutBefore);
        int[] after = FindCrossing(face, plane, tolerance, maxIndex, 1, out var cutAfter);
        List<Vertex> list = CollectLoop(face, count, before[0], after[0], cutBefore, cutAfter);
        if (list.Count < 3)
        {
            return true;
        }
        List<Vertex> list2 = CollectLoop(face, count, after[1], before[1], cutAfter, cutBefore);
        if (list2.Count < 3)
        {
            return true;
        }
        // face changes in place from here on; its normal and plane still hold, and the new piece
        // copies them, because both pieces lie in the original plane.
        face.Vertices = list;
        face.UpdateBounds();
        Face2 split = new Face2();
        split.Normal = face.Normal;
        split.PlaneDistance = face.PlaneDistance;
        split.Vertices = list2;
        split.UpdateBounds();
        faces.Add(split);
        return true;
    }

    /// <summary>
    /// Cuts this mesh's faces along every overlapping face of other. list[j] is the first index in
    /// other that face j still has to be tested against. Pieces split off by other face k start at
    /// k + 1, because their parent already went through 0..k. The loop over faces.Count reaches
    /// those pieces because they are appended. The split face keeps its front part and carries on
    /// with later faces. Returns false once the count exceeds maxFaces, leaving the mesh partly
    /// cut.
    /// </summary>
    private bool SplitByMesh(CsgMesh other, int maxFaces, float tolerance)
    {
        if (!bounds.Intersects(other.bounds, tolerance))
        {
            return true;
        }
        // Cuts use a hundredth of the overlap tolerance, so tolerance 0.01 classifies corners
        // against planes with a 0.0001 band.
        float splitTolerance = tolerance * 0.01f;
        List<int> list = new List<int>();
        for (int i = 0; i < faces.Count; i++)
        {
            list.Add(0);
        }
        for (int j = 0; j < faces.Count; j++)
        {
            if (faces.Count > maxFaces)
            {
                return false;
            }
            Face2 face = faces[j];
            if (!face.Bounds.Intersects(other.bounds, tolerance))
            {
                continue;
            }
            for (int k = list[j]; k < other.faces.Count; k++)
            {
                Face2 otherFace = other.faces[k];
                if (!face.Overlaps(otherFace, tolerance))
                {
                    continue;
                }
                int count = faces.Count;
                if (!SplitFace(face, otherFace, splitTolerance))
                {
                    faces.RemoveAt(j);
                    break;
                }
                for (int l = count; l < faces.Count; l++)
                {
                    list.Add(k + 1);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Sums signed ray hits against mesh: +1 when the hit triangle's normal points along the ray
    /// and -1 when it points against it, so a positive total means Inside. Hits in a touch band
    /// near the face go to touches instead and decide the coplanar cases. If no hit is reported,
    /// the face is Outside.
    /// </summary>
    private static FaceClass ClassifyFace(Face2 face, TriangleMesh2 mesh, float tolerance, float parallelTolerance, float touchOffset, float rayOffset)
    {
        // The ray goes along the unit face normal from a point set back behind the face.
        Vector33 direction = Vector33.Normalize(face.Normal);
        Vector33 origin = face.WeightedCenter();
        for (int i = face.Vertices.Count - 1; i >= 0; i--)
        {
            // The set-back is tolerance minus rayOffset, so a rayOffset larger than tolerance
            // starts the ray in front of the face.
            if (!mesh.TryRayIntersect(direction, origin - direction * (tolerance - rayOffset), out MeshRayCaster.RayHit[] hits, true))
            {
                return FaceClass.Outside;
            }
            if (hits.Length > 1)
            {
                hits = hits.OrderBy((MeshRayCaster.RayHit hit) => hit.distance).ToArray();
            }
            int crossings = 0;
            int touches = 0;
            MeshRayCaster.RayHit lastHit = null;
            double lastDot = 0.0;
            bool touched = false;
            bool parallel = false;
            foreach (MeshRayCaster.RayHit hit in hits)
            {
                // Hit distances are measured from the set-back origin, so subtracting tolerance
                // puts 0 at the face plane when rayOffset is 0.
                double distance = hit.distance - tolerance;
                Vector33 hitNormal = mesh.GetTriangleNormal(mesh.GetTriangles()[hit.faceIndex]);
                double dot = Vector33.Dot(direction, hitNormal);
                if (dot > -parallelTolerance && dot < parallelTolerance)
                {
                    parallel = true;
                }
                // Touch band: hits nearer than tolerance count as contact, or nearer than
                // touchOffset + tolerance for triangles not facing along the ray when a
                // touchOffset is given. Each contact counts +1 for a triangle facing the same way
                // as the face and -1 for an opposite one.
                if (distance < ((touchOffset != 0f && dot < parallelTolerance) ? (touchOffset + tolerance) : tolerance))
                {
                    touched = true;
                    touches += (dot > 0.0) ? 1 : (-1);
                    continue;
                }
                // A hit within tolerance of the last counted hit, with the same facing, that
                // shares two or more vertex indices with it is a crossing through a shared edge.
                // It is skipped so the surface is counted once.
                if (lastHit != null && Math.Abs(hit.distance - lastHit.distance) < tolerance && lastDot * dot > 0.0)
                {
                    int shared = 0;
                    TriangleMesh2.Triangle triangle = mesh.GetTriangles()[lastHit.faceIndex];
                    foreach (int first in triangle.GetVertexIndices())
                    {
                        triangle = mesh.GetTriangles()[hit.faceIndex];
                        foreach (int second in triangle.GetVertexIndices())
                        {
                            if (first == second)
                            {
                                shared++;
                                if (shared > 1)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (shared > 1)
                    {
                        continue;
                    }
                }
                lastHit = hit;
                lastDot = dot;
                crossings += (dot > 0.0) ? 1 : (-1);
            }
            // A parallel hit triggers a retry from the midpoint of WeightedCenter and corner i,
            // using corners from the last one down. The try at i = 0 is evaluated regardless, so
            // the final Outside is reached only for a face with no corners.
            if (parallel && i > 0)
            {
                origin = (face.WeightedCenter() + face.VertexAt(i).Position) * 0.5;
                continue;
            }
            if (!touched)
            {
                return (crossings <= 0) ? FaceClass.Outside : FaceClass.Inside;
            }
            // The crossing sign decides only when crossings is nonzero and the touches neither
            // cancel nor flip it. Crossings 1 with touches 1 gives 2 > 0, so Inside; with touches
            // -1 it gives 0 and falls through to CoplanarOpposite. Otherwise the touch sign picks
            // CoplanarSame or CoplanarOpposite.
            if (crossings * (crossings + touches) > 0)
            {
                return (crossings <= 0) ? FaceClass.Outside : FaceClass.Inside;
            }
            return (touches <= 0) ? FaceClass.CoplanarOpposite : FaceClass.CoplanarSame;
        }
        return FaceClass.Outside;
    }

    /// <summary>
    /// Moves this mesh's kept faces into target. Each vertex is first welded into target (same
    /// IsOnCut flag, within tolerance), then target is renumbered. Each face is then rewritten in
    /// place to use target's vertex objects and rotated to start at its lowest target index, so
    /// ContainsFace can spot the same face already added from the other mesh. Finally each face is
    /// classified against otherMesh and kept according to op; Combine keeps all.
    /// </summary>
    private void CollectFaces(CsgMesh target, TriangleMesh2 otherMesh, BooleanOp op, bool isSecond, float tolerance)
    {
        Dictionary<Vertex, Vertex> mapping = new Dictionary<Vertex, Vertex>();
        List<Vertex> nearby = new List<Vertex>();
        foreach (Vertex vertex in vertices)
        {
            if (target.vertexHash != null)
            {
                target.vertexHash.CollectNear(vertex.Position.ToVector3(), tolerance, nearby);
            }
            mapping[vertex] = target.FindOrAddVertex(vertex, tolerance, (target.vertexHash != null) ? nearby : null);
        }
        for (int i = 0; i < target.vertices.Count; i++)
        {
            target.vertices[i].Index = i;
        }
        foreach (Face2 face in faces)
        {
            int lowestIndex = target.vertices.Count;
            int lowestPosition = -1;
            for (int j = 0; j < face.Vertices.Count; j++)
            {
                face.Vertices[j] = mapping[face.Vertices[j]];
                if (face.Vertices[j].Index < lowestIndex)
                {
                    lowestIndex = face.Vertices[j].Index;
                    lowestPosition = j;
                }
            }
            // 0 means the face already starts at its lowest index; -1 arises only for a face with
            // no corners.
            if (lowestPosition <= 0)
            {
                continue;
            }
            List<Vertex> rotated = new List<Vertex>();
            for (int k = 0; k < face.Vertices.Count; k++)
            {
                rotated.Add(face.Vertices[(k + lowestPosition) % face.Vertices.Count]);
            }
            face.Vertices = rotated;
        }
        // In Difference an offset of 0.01 is used: as the touch band for first-pass faces and as
        // the ray shift for second-pass faces.
        float coplanarOffset = ((op == BooleanOp.Difference) ? 0.01f : 0f);
        foreach (Face2 face in faces)
        {
            // Skips faces already added and faces whose stored normal is exactly zero.
            if (target.ContainsFace(face) || face.Normal == Vector33.Zero())
            {
                continue;
            }
            bool keep = false;
            if (op == BooleanOp.Combine)
            {
                keep = true;
            }
            else
            {
                FaceClass faceClass = ClassifyFace(face, otherMesh, tolerance, 0.0001f, isSecond ? 0f : coplanarOffset, isSecond ? coplanarOffset : 0f);
                if (!isSecond)
                {
                    // First pass: Union keeps outside and same-facing coplanar faces, Intersection
                    // keeps inside and same-facing coplanar, Difference keeps outside and
                    // opposite-facing coplanar. The second pass keeps only strictly inside or
                    // outside faces, so coplanar pieces come from the first mesh alone.
                    switch (op)
                    {
                        case BooleanOp.Union:
                            if (faceClass == FaceClass.Outside || faceClass == FaceClass.CoplanarSame)
                            {
                                keep = true;
                            }
                            break;
                        case BooleanOp.Intersection:
                            if (faceClass == FaceClass.Inside || faceClass == FaceClass.CoplanarSame)
                            {
                                keep = true;
                            }
                            break;
                        case BooleanOp.Difference:
                            if (faceClass == FaceClass.Outside || faceClass == FaceClass.CoplanarOpposite)
                            {
                                keep = true;
                            }
                            break;
                    }
                }
                else
                {
                    switch (op)
                    {
                        case BooleanOp.Union:
                            if (faceClass == FaceClass.Outside)
                            {
                                keep = true;
                            }
                            break;
                        case BooleanOp.Intersection:
                            if (faceClass == FaceClass.Inside)
                            {
                                keep = true;
                            }
                            break;
                        // Second-mesh faces inside the first are kept for Difference with their
                        // winding and plane reversed before they are added.
                        case BooleanOp.Difference:
                            if (faceClass == FaceClass.Inside)
                            {
                                keep = true;
                                face.Flip();
                            }
                            break;
                    }
                }
            }
            if (keep)
            {
                target.AddFaceTriangulated(face);
            }
        }
    }

    /// <summary>
    /// Runs any BooleanOp, not only union. first is moved into second's frame and both are
    /// snapshotted as TriangleMesh2 for ray classification before any cutting. A clone of first is
    /// cut by second, and second itself is cut by the uncut first. Both cut meshes then feed a new
    /// result. Returns null if a cut exceeds maxFaces. Both inputs change: first through MoveTo and
    /// renumbering, second through splitting and CollectFaces rewriting its faces.
    /// </summary>
    public static CsgMesh Union(CsgMesh first, CsgMesh second, BooleanOp op, float tolerance, bool limitFaces)
    {
        first.MoveTo(second.GetOffset());
        TriangleMesh2 firstMesh = first.ToTriangleMesh();
        TriangleMesh2 secondMesh = second.ToTriangleMesh();
        CsgMesh firstCopy = first.Clone();
        // Hashes are built only above 300 vertices; smaller meshes use linear scans in
        // FindOrAddVertex.
        if (firstCopy.vertices.Count > 300)
        {
            firstCopy.BuildVertexHash();
        }
        if (second.vertexHash == null && second.vertices.Count > 300)
        {
            second.BuildVertexHash();
        }
        // The face cap is ten times the combined input count plus 5000, so 1000 + 2000 faces allow
        // 35000; without limitFaces it is 100000000.
        int maxFaces = (limitFaces ? ((first.faces.Count + second.faces.Count) * 10 + 5000) : 100000000);
        if (!firstCopy.SplitByMesh(second, maxFaces, tolerance))
        {
            return null;
        }
        if (!second.SplitByMesh(first, maxFaces, tolerance))
        {
            return null;
        }
        CsgMesh result = new CsgMesh();
        result.SetOffset(first.GetOffset());
        result.bounds.Expand(firstCopy.bounds);
        result.bounds.Expand(second.bounds);
        if (firstCopy.vertices.Count + second.vertices.Count > 300)
        {
            result.CreateVertexHash(result.bounds.ToBoundingBox());
        }
        firstCopy.CollectFaces(result, secondMesh, op, false, tolerance);
        second.CollectFaces(result, firstMesh, op, true, tolerance);
        // The lookup is only needed while collecting. RemoveUnusedVertices then drops vertices
        // welded in for faces that were rejected.
        result.faceLookup = null;
        result.RemoveUnusedVertices();
        result.RecalculateBounds();
        return result;
    }

    /// <summary>
    /// Cuts only first by second and keeps first's faces as chosen by ClassifyFace against second's
    /// TriangleMesh2. second's faces are never added to the result. first is changed in place by
    /// MoveTo, the cut and CollectFaces. Returns null if the cut exceeds maxFaces.
    /// </summary>
    public static CsgMesh Difference(CsgMesh first, CsgMesh second, BooleanOp op, float tolerance, bool limitFaces)
    {
        first.MoveTo(second.GetOffset());
        TriangleMesh2 secondMesh = second.ToTriangleMesh();
        if (first.vertexHash == null && first.vertices.Count > 300)
        {
            first.BuildVertexHash();
        }
        int maxFaces = ((!limitFaces) ? 100000000 : ((first.faces.Count + second.faces.Count) * 10 + 5000));
        if (!first.SplitByMesh(second, maxFaces, tolerance))
        {
            return null;
        }
        CsgMesh result = new CsgMesh();
        result.SetOffset(first.GetOffset());
        if (first.vertices.Count > 300)
        {
            result.CreateVertexHash(first.bounds.ToBoundingBox());
        }
        first.CollectFaces(result, secondMesh, op, false, tolerance);
        result.faceLookup = null;
        result.RemoveUnusedVertices();
        result.RecalculateBounds();
        return result;
    }

    /// <summary>
    /// True when any vertex has Dot(Position - origin, normal) above distance; the dot product
    /// scales with the length of normal, and an empty mesh returns false. Positions are in this
    /// mesh's offset frame, so origin must be too.
    /// </summary>
    public bool HasVertexBeyondPlane(Vector33 normal, Vector33 origin, double distance)
    {
        return vertices.Any((Vertex vertex) => (vertex.Position - origin).Dot(normal) > distance);
    }
}
