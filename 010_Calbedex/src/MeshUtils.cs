/*
 * Geometry helpers for triangle meshes stored as flat arrays, three entries per triangle.
 * Determinant3 feeds SolveEdgeParams, which ClosestApproachDistance uses to measure how near an
 * infinite line passes to a segment, and the point-only bounding-sphere overload builds a box and
 * hands off to the box overload. SmoothVertexNormals groups face normals by exact corner position
 * and averages them in parallel blocks. CompactVertexIndices, RemoveDuplicateTriangles and
 * FilterDegenerateTriangles rewrite or rebuild index arrays, and the last two keep one attribute
 * per triangle aligned with its three indices.
 */
using System;
using System.Collections.Generic;
using System.Threading;
#pragma warning disable 1591

/// <summary>
/// Helper methods for mesh smoothing and mesh cleanup.
/// </summary>
internal sealed class MeshUtils
{
    /// <summary>
    /// Returns the determinant of the 3×3 matrix whose rows are the three vectors, expanded along
    /// the first row; this equals vector1 · (vector2 × vector3). For the unit axes X, Y, Z in that
    /// order the result is 1, and swapping any two arguments flips the sign.
    /// </summary>
    public static float Determinant3(Vector32 vector1, Vector32 vector2, Vector32 vector3)
    {
        var c11 = vector1.X;
        var c12 = vector1.Y;
        var c13 = vector1.Z;
        var c21 = vector2.X;
        var c22 = vector2.Y;
        var c23 = vector2.Z;
        var c31 = vector3.X;
        var c32 = vector3.Y;
        var c33 = vector3.Z;
        return (float)(c11 * c22 * c33 - c11 * c32 * c23 - c12 * c21 * c33 + c13 * c21 * c32 + c12 * c31 * c23 - c13 * c22 * c31);
    }

    /// <summary>
    /// Finds the closest points between two lines, one through vector1 along vector2 and one
    /// through vector3 along direction. t is the parameter on the first line and u on the second,
    /// each a determinant divided by the squared length of vector2 × direction.
    /// </summary>
    public static void SolveEdgeParams(Vector32 vector1, Vector32 vector2, Vector32 vector3, Vector32 direction, out float t,
        out float u)
    {
        t = 0;
        u = 0;
        var det = Determinant3(vector3 - vector1, direction, Vector32.Cross(vector2, direction));
        var vector4 = Vector32.Cross(vector2, direction);
        var length = vector4.Magnitude();
        var dot1 = length * length;

        var det2 = Determinant3(vector3 - vector1, vector2, Vector32.Cross(vector2, direction));

        // Parallel or zero directions give a zero cross product, and both outputs then stay 0
        // instead of being divided by zero.
        if (dot1 == 0) return;
        t = det / dot1;
        u = det2 / dot1;
    }

    /// <summary>
    /// Distance from point vector1 to the line through vector3 along vector2, as |vector2 ×
    /// (vector1 − vector3)| / |vector2|; the division cancels the direction's scale, so vector2
    /// need not be unit length. Example: point (0,2,0) and a line through the origin along (3,0,0)
    /// give a cross product of length 6, divided by 3 gives 2.
    /// </summary>
    public static float ProjectedDistance(Vector32 vector1, Vector32 vector2, Vector32 vector3)
    {
        return Vector32.Cross(vector2, vector1 - vector3).Magnitude() / vector2.Magnitude();
    }

    /// <summary>
    /// Moves along line A to the point level with pointB in Y, then returns how far the distance
    /// from there to pointB differs from distance. Example: pointA (0,0,0), directionA (1,1,0),
    /// pointB (0,2,0) and distance 1 give t1 = 2, point (2,2,0), gap 2 and result 1. directionA.Y
    /// must be nonzero for t1 to be finite.
    /// </summary>
    public static float PlaneFitError(Vector32 pointA, Vector32 directionA, Vector32 pointB, float distance)
    {
        var t1 = (pointB.Y - pointA.Y) / directionA.Y;
        var diff = pointA + directionA * t1 - pointB;
        return Math.Abs(diff.Magnitude() - distance);
    }

    /// <summary>
    /// Distance between the infinite line through pointA along directionA and the segment from
    /// pointB to directionB, which is used as the segment's far endpoint, hence diff subtracts
    /// pointB. t1 returns the parameter of the nearest point on the line.
    /// </summary>
    public static float ClosestApproachDistance(Vector32 pointA, Vector32 directionA, Vector32 pointB, Vector32 directionB, out float t1)
    {
        var diff = directionB - pointB;
        float t2;
        SolveEdgeParams(pointA, directionA, pointB, diff, out t1, out t2);
        // A nearest point outside the segment yields the 1e+10 value rather than a distance. For
        // parallel lines SolveEdgeParams leaves both parameters at 0, so the result is the
        // distance from pointA to pointB.
        if (t2 < 0 || t2 > 1) return 1e+10f;

        var vector = pointA + directionA * t1;
        var vector2 = pointB + diff * t2;

        return (vector - vector2).Magnitude();
    }

    /// <summary>
    /// Starts from a sphere on the box center with radius half the box's largest side. Each point
    /// outside it moves the center toward that point and enlarges the radius just enough to reach
    /// it while still covering the old sphere. Meanwhile boxRadius becomes the largest distance
    /// from the box center to any point. The smaller of the two spheres is returned.
    /// </summary>
    public static SphereQuery ComputeBoundingSphere(BoundingBox2 box, IEnumerable<Vector32> points)
    {
        var center = box.GetCenter().ToVector32();
        var size = box.GetSize().ToVector32();
        var boxRadius = (float)(Math.Max(size.X, Math.Max(size.Y, size.Z)) * 0.5f);
        var sphereCenter = center;
        var sphereRadius = boxRadius;

        foreach (var point in points)
        {
            var distance = (point - sphereCenter).Magnitude();
            if (distance > sphereRadius)
            {
                // Example: radius 1 and a point at distance 3 give radius 2 and shift 1, so the
                // center moves a third of the way toward the point and ends exactly 2 from it.
                sphereRadius = (sphereRadius + distance) * 0.5f;
                var shift = distance - sphereRadius;
                sphereCenter = 1f / distance * (sphereRadius * sphereCenter + shift * point);
            }

            boxRadius = Math.Max(boxRadius, (point - center).Magnitude());
        }

        // On a tie the grown sphere is kept.
        if (boxRadius < sphereRadius)
        {
            return new SphereQuery { Center = center, Radius = boxRadius };
        }

        return new SphereQuery { Center = sphereCenter, Radius = sphereRadius };
    }

    /// <summary>
    /// points is enumerated twice, once to fill the box and once for the sphere pass, so it must
    /// yield the same sequence both times.
    /// </summary>
    public static SphereQuery ComputeBoundingSphere(IEnumerable<Vector32> points)
    {
        var box = new BoundingBox2();
        box.AddPoints(points);
        return ComputeBoundingSphere(box, points);
    }

    /// <summary>
    /// Averages the face normals around each vertex whose angle stays within the given limit.
    /// </summary>
    /// <param name="vertexIndices">the mesh indices</param>
    /// <param name="positions">the vertex buffer array, three vertices per triangle</param>
    /// <param name="maxAngle">largest angle in degrees between face normals that are averaged</param>
    /// <param name="scheduler">scheduler for the parallel work; a private one is used when null</param>
    public static Vector32[] SmoothVertexNormals(int[] vertexIndices,
        Vector32[] positions, double maxAngle, TaskScheduler scheduler)
    {
        // One output normal per entry of positions and one face normal per triangle, so positions
        // must hold whole triangles.
        var smoothed = new Vector32[positions.Length];
        var faceNormals = new Vector32[smoothed.Length / 3];

        // Steps in threes up to vertexIndices.Length but reads the corners straight from
        // positions, so the triangles are consecutive triples of positions.
        for (var index = 0; index < vertexIndices.Length; index += 3)
        {
            var point1 = positions[index];
            var point2 = positions[index + 1];
            var point3 = positions[index + 2];
            var normal = Vector32.Cross(point2 - point1, point3 - point1);
            faceNormals[index / 3] = normal.Normalized;
        }

        // Maps each corner position to the normals of the faces touching it. Keys match by
        // Vector32 equality, so corners are shared only when their coordinates are equal, and a
        // face is listed once for each of its corners at that position.
        var vertexFaces = new Dictionary<Vector32, LinkedList<Vector32>>();
        for (var index = 0; index < positions.Length; index++)
        {
            // Faces whose normal has zero length are left out, so they never add to any average.
            if (faceNormals[index / 3].LengthSquared() > 0f)
            {
                if (!vertexFaces.TryGetValue(positions[index], out var faces))
                {
                    faces = new LinkedList<Vector32>();
                    vertexFaces.Add(positions[index], faces);
                }

                faces.AddLast(faceNormals[index / 3]);
            }
        }

        // Only a scheduler created here is waited on at the end; one passed in is left to its
        // caller.
        var ownsScheduler = scheduler == null;
        if (scheduler == null)
        {
            scheduler = new TaskScheduler(false, int.MaxValue);
        }

        // Turns the angle limit into a dot-product cutoff: maxAngle 60 gives 0.5, so neighbour
        // normals up to 60 degrees from the face normal are averaged.
        var cosThreshold = (float)Math.Cos(maxAngle / 180d * Math.PI);
        // The starting count of 1 keeps the event above zero while blocks are still being queued,
        // and the caller removes it only after the loop.
        var pending = new CountdownEvent(1);

        // Blocks of 20000 vertices each write only their own range of smoothed and only read
        // vertexFaces, so they need no locking. Example: 50000 vertices give blocks at 0 and
        // 20000, which are queued, and at 40000, which runs on the calling thread.
        for (var start = 0; start < positions.Length; start += 20000)
        {
            // begin and end are new locals on each pass, so each lambda keeps its own range
            // instead of the changing start.
            var begin = start;
            var end = Math.Min(positions.Length, begin + 20000);
            Action action = () =>
            {
                for (var index = begin; index < end; index++)
                {
                    var faceNormal = faceNormals[index / 3];
                    var sum = Vector32.Zero();
                    var count = 0;
                    if (vertexFaces.TryGetValue(positions[index], out var normals))
                    {
                        foreach (var normal in normals)
                        {
                            var dot = Vector32.Dot(faceNormal, normal);
                            // The equality test keeps the face's own normal even when rounding
                            // puts its dot product just under a cutoff of 1 at maxAngle 0. Writing
                            // !(dot < cosThreshold) also admits a NaN dot product.
                            if (faceNormal == normal || !(dot < cosThreshold))
                            {
                                sum += normal;
                                count++;
                                // The break comes after the add, so at most 501 normals are
                                // averaged.
                                if (count > 500) break;
                            }
                        }
                    }

                    // The mean is not renormalized, so it is shorter than unit length when the
                    // averaged normals differ; a vertex with no collected normals keeps its own
                    // face normal.
                    smoothed[index] = count > 0 ? sum * (1f / count) : faceNormal;
                }
            };
            //if queue is useless execute now
            if (end == positions.Length)
                action.Invoke();
            else
            {
                // The count is raised before queueing so the event cannot reach zero early, and
                // the finally signals even when a block throws, so Wait cannot hang on a failed
                // block.
                pending.AddCount();
                scheduler.QueueWorkItem(_ => { try { action.Invoke(); } finally { pending.Signal(); } });
            }
        }

        // Waits for every queued block, whichever scheduler ran it, before the array is returned.
        pending.Signal();
        pending.Wait();
        pending.Dispose();
        if (ownsScheduler)
        {
            scheduler.WaitAll(0);
        }

        return smoothed;
    }

    /// <summary>
    /// Points every index at the first vertex that has the same position, normal and attributes.
    /// </summary>
    public static void CompactVertexIndices(int[] indices,
        Vector32[] positions,
        Vector32[] normals,
        FaceAttribute[] attributes1,
        FaceAttribute[] attributes2)
    {
        // Inputs above a million vertices force a full collection here and again at the end.
        if (positions.Length > 1000000) GC.Collect();
        //remap and replace indices
        var mappedOldToNewIndices = new int[positions.Length];
        // The dictionary keys are vertex indices, but the comparer hashes and compares the data at
        // those indices. Two indices match when position, normal and both attribute sets are
        // equal, and null arrays are not compared.
        var comparer = new VertexComparer
        {
            Positions = positions,
            Normals = normals,
            Attributes1 = attributes1,
            Attributes2 = attributes2
        };
        var mappedVertexes = new Dictionary<int, int>(positions.Length / 4, comparer);

        for (var index = 0; index < positions.Length; index++)
        {
            // The first index with a given combination becomes its representative. Example: if
            // vertices 0 and 5 match in every compared array, index 5 finds key 0, so every 5 in
            // indices becomes 0.
            if (!mappedVertexes.TryGetValue(index, out var refIndex))
            {
                refIndex = index;
                mappedVertexes[index] = refIndex;
            }
            mappedOldToNewIndices[index] = refIndex;
        }

        // Only indices are rewritten: the vertex arrays keep their length, and each entry of
        // indices must be a valid position index.
        for (var index = 0; index < indices.Length; index += 1)
        {
            indices[index] = mappedOldToNewIndices[indices[index]];
        }

        mappedVertexes.Clear();

        if (positions.Length > 1000000)
        {
            GC.Collect();
            GC.WaitForFullGCComplete();
        }
    }

    /// <summary>
    /// Remove the duplicates in the mesh indices and, when strict, the triangles that reuse a vertex.
    /// </summary>
    public static void RemoveDuplicateTriangles(
        int[] triangleIndices,
        int[] triangleAttributes,
        out int[] result,
        out int[] resultAttrib, bool strict)
    {
        var triangleTriplets = new List<TriangleRecord>();

        for (var index = 0; index < triangleIndices.Length; index += 3)
        {
            var index0 = triangleIndices[index];
            var index1 = triangleIndices[index + 1];
            var index2 = triangleIndices[index + 2];

            // Rotates the triple until the smallest index is first, which keeps the winding:
            // (2,0,1) becomes (0,1,2), while the reversed (0,2,1) stays distinct. A repeated index
            // such as (1,0,0) stops as (0,0,1).
            while (index0 > index1 || index0 > index2)
            {
                var n = index0;
                index0 = index1;
                index1 = index2;
                index2 = n;
            }

            triangleTriplets.Add(new TriangleRecord
            {
                First = index0,
                Second = index1,
                Third = index2,
                SourceIndex = (triangleAttributes?[index / 3]) ?? -1
            });
        }

        // Lexicographic order puts identical triples next to each other, so one comparison with
        // the previous record finds duplicates. The output follows this sorted order, not the
        // input order. List.Sort is not stable, so when duplicates carry different attributes,
        // which one is kept is not fixed.
        triangleTriplets.Sort((left, right) =>
        {
            var order = left.First.CompareTo(right.First);
            if (order == 0) order = left.Second.CompareTo(right.Second);
            if (order == 0) order = left.Third.CompareTo(right.Third);
            return order;
        });

        // First = -1 makes the first record always count as new.
        var prev = new TriangleRecord
        {
            First = -1
        };
        var indices = new List<int>();
        var attribs = triangleAttributes == null ? null : new List<int>();

        foreach (var item in triangleTriplets)
        {
            if (item.First != prev.First || item.Second != prev.Second || item.Third != prev.Third)
            {
                // In strict mode a triangle that repeats a vertex index is dropped.
                if (!strict || item.First != item.Second && item.First != item.Third && item.Third != item.Second)
                {
                    indices.Add(item.First);
                    indices.Add(item.Second);
                    indices.Add(item.Third);
                    if (triangleAttributes != null) attribs.Add(item.SourceIndex);
                }
            }

            prev = item;
        }

        result = indices.ToArray();
        resultAttrib = triangleAttributes == null ? null : attribs.ToArray();
    }

    /// <summary>
    /// Removes the triangles that reference a vertex with non-finite coordinates.
    /// </summary>
    public static void FilterDegenerateTriangles(int[] indices, int[] attribArray, Vector32[] vertex, out int[] outIndices,
        out int[] outAttribArray)
    {
        var listIndices = new List<int>();
        List<int> listAtribs = attribArray == null ? null : new List<int>();

        // Keeps input order. The attribute at index/3 is copied only when its triangle is kept, so
        // outAttribArray stays one entry per output triangle.
        for (var index = 0; index < indices.Length; index += 3)
        {
            var index0 = indices[index];
            var index1 = indices[index + 1];
            var index2 = indices[index + 2];

            if (false == vertex[index0].IsFinite() || false == vertex[index1].IsFinite() || false == vertex[index2].IsFinite()) continue;
            listIndices.Add(index0);
            listIndices.Add(index1);
            listIndices.Add(index2);

            if (attribArray == null) continue;
            listAtribs.Add(attribArray[index / 3]);
        }

        outIndices = listIndices.ToArray();
        outAttribArray = attribArray == null ? null : listAtribs.ToArray();
    }

    /// <summary>
    /// Lets a Dictionary&lt;int,int&gt; compare vertex indices by the data stored at them; every
    /// array that is set must be indexable by every vertex index.
    /// </summary>
    private sealed class VertexComparer : IEqualityComparer<int>
    {
        public Vector32[] Positions;
        public Vector32[] Normals;
        public FaceAttribute[] Attributes1;
        public FaceAttribute[] Attributes2;

        /// <summary>
        /// XORs the hashes of only the arrays that are present, the same ones Equals checks.
        /// </summary>
        public int GetHashCode(int index)
        {
            var hash = Positions[index].GetHashCode();
            if (Normals != null)
            {
                hash ^= Normals[index].GetHashCode();
            }
            if (Attributes1 != null)
            {
                hash ^= Attributes1[index].GetHashCode();
            }
            if (Attributes2 != null)
            {
                hash ^= Attributes2[index].GetHashCode();
            }
            return hash;
        }

        public bool Equals(int first, int second)
        {
            if (Positions[first] != Positions[second])
            {
                return false;
            }
            if (Normals != null && Normals[first] != Normals[second])
            {
                return false;
            }
            if (Attributes1 != null && Attributes1[first] != Attributes1[second])
            {
                return false;
            }
            if (Attributes2 != null && Attributes2[first] != Attributes2[second])
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// One triangle after rotation. SourceIndex holds the triangle's attribute value, or -1 when
    /// there are none.
    /// </summary>
    private struct TriangleRecord
    {
        public int First;
        public int Second;
        public int Third;
        public int SourceIndex;
    }
}
