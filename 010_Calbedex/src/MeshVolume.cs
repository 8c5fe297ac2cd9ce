/*
 * Stores a triangle mesh as a flat vertex list with an index list, built from polygons by
 * LayoutCalculator. The mesh computes its enclosed volume by adding up signed tetrahedron volumes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class MeshVolume
{
    public List<int> Indices = new List<int>();
    public List<Vector33> Vertices = new List<Vector33>();

    public MeshVolume()
    {
    }

    /// <summary>
    /// Vertices are all polygon points joined in order, so the indices from LayoutCalculator must
    /// count into that combined sequence.
    /// </summary>
    public static MeshVolume Create(List<List<Vector33>> polygons, FontKind kind, MeshOptions options)
    {
        return BuildFromPolygons(polygons, kind, options);
    }

    private static MeshVolume BuildFromPolygons(List<List<Vector33>> polygons, FontKind kind, MeshOptions options)
    {
        List<int> indices = LayoutCalculator.ComputeSequence(polygons, kind, options).ToList();
        List<Vector33> vertices = polygons.SelectMany(polygon => polygon).ToList();

        return new MeshVolume
        {
            Indices = indices,
            Vertices = vertices
        };
    }

    /// <summary>
    /// Adds one signed tetrahedron per triangle and returns the absolute sum, so flipping every
    /// triangle does not change the result.
    /// </summary>
    public double ComputeVolume()
    {
        // Empty or null lists throw rather than return 0.
        if (Indices == null || Indices.Count == 0 || Vertices == null || Vertices.Count == 0)
            throw new Exception(StringResolver.ResolveString(194206012));

        // Indices are read three at a time, so a count that is not a multiple of 3 is rejected.
        if (Indices.Count % 3 != 0)
            throw new Exception(StringResolver.ResolveString(194205999));

        var volumes = new List<double>();
        for (int i = 0; i < Indices.Count; i += 3)
        {
            volumes.Add(SignedTetrahedronVolume(Vertices[Indices[i]], Vertices[Indices[i + 1]], Vertices[Indices[i + 2]]));
        }

        return Math.Abs(volumes.Sum());
    }

    /// <summary>
    /// Measured against Vertices[0] instead of the coordinate origin. For a closed surface this
    /// leaves the total unchanged and keeps the numbers small.
    /// </summary>
    private double SignedTetrahedronVolume(Vector33 a, Vector33 b, Vector33 c)
    {
        Vector33 origin = Vertices[0];
        a -= origin;
        b -= origin;
        c -= origin;

        double v321 = c.X * b.Y * a.Z;
        double v231 = b.X * c.Y * a.Z;
        double v312 = c.X * a.Y * b.Z;
        double v132 = a.X * c.Y * b.Z;
        double v213 = b.X * a.Y * c.Z;
        double v123 = a.X * b.Y * c.Z;

        // The six products expand the determinant a·(b×c). For a = (1,0,0), b = (0,1,0), c =
        // (0,0,1) only v123 = 1 is non-zero, giving 1/6.
        return (1.0 / 6.0) * (-v321 + v231 + v312 - v132 - v213 + v123);
    }
}
