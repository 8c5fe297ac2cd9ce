/*
 * Merges the geometry of pending entries into one vertex list, one index list and a per-triangle
 * material list, then signals BuildCompleted. An entry's geometry is shared by its instances, so
 * for each instance it is flipped, transformed and shifted by the placement origin in place,
 * appended, and then restored. BuildMesh sets PendingEntries to null, so each builder can build
 * only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

/// <summary>
/// Merges the geometry of all pending instances into a single mesh with per-triangle material indices.
/// </summary>
internal sealed class MeshBuilder
{
    public string ModelName;
    public string ModelKey;
    public Vector32 MinCorner;
    public Vector32 MaxCorner;
    public double Tolerance;
    public MeshGroup.PrimitiveGroup MeshResult;
    public int TriangleCount;
    public Dictionary<int, SourceContext> PendingEntries = new Dictionary<int, SourceContext>();
    public ManualResetEvent BuildCompleted = new ManualResetEvent(false);

    public MeshBuilder()
    {
    }

    public void BuildMesh(object state)
    {
        // state must be a Placement; anything else leaves placement null, and the Scale read
        // throws.
        Placement placement = state as Placement;
        float scale = (float)(double)placement.Scale;

        // Drop entries without geometry source
        for (int i = PendingEntries.Count - 1; i >= 0; i--)
        {
            // Walking backward by index lets entries be removed without disturbing the indices
            // still to visit.
            KeyValuePair<int, SourceContext> entry = PendingEntries.ElementAt(i);
            if (entry.Value.Source == null)
            {
                PendingEntries.Remove(entry.Key);
            }
        }

        List<int> triangleIndices = new List<int>();
        List<int> materials = new List<int>();
        AnimationClip combined = new AnimationClip();

        foreach (KeyValuePair<int, SourceContext> pair in PendingEntries)
        {
            foreach (InstanceRecord instance in pair.Value.Items)
            {
                AnimationClip geometry = pair.Value.Source.Geometry;
                if (geometry.GetFaceCount() > 0)
                {
                    if (instance.IsMirrored)
                    {
                        geometry.FlipWinding();
                    }
                    geometry.ApplyTransform(instance.Transform);
                    geometry.Translate(-placement.Origin);
                    combined.Append(geometry);

                    // Shared geometry is restored for the next instance
                    if (pair.Value.Items.Count > 1)
                    {
                        // Undo steps run in reverse order of the forward ones; with a single
                        // instance the geometry is left transformed.
                        geometry.Translate(placement.Origin);
                        geometry.ApplyTransform(Matrix42.Invert(instance.Transform));
                        if (instance.IsMirrored)
                        {
                            geometry.FlipWinding();
                        }
                    }

                    TriangleCount += geometry.GetTriangleCount();
                    materials.AddRange(Enumerable.Repeat(instance.MaterialIndex, geometry.GetTriangleCount()));
                }
            }
        }

        foreach (AnimationClip.AnimationKey triangle in combined.GetTriangles())
        {
            triangleIndices.Add(triangle.GetFirst());
            triangleIndices.Add(triangle.GetSecond());
            triangleIndices.Add(triangle.GetThird());
        }

        PendingEntries = null;
        GC.Collect();

        // Axes are reordered to (Y, Z, X) and scaled; e.g. vertex (1, 2, 3) with scale 0.5 becomes
        // (1, 1.5, 0.5).
        MeshResult = new MeshGroup.PrimitiveGroup
        {
            Indices = triangleIndices,
            Materials = materials,
            Items = combined.GetVertices()
                .Select(vertex => new Vector3F((float)vertex.Y, (float)vertex.Z, (float)vertex.X) * scale)
                .ToList()
        };
        // Set only after MeshResult is assigned, so a waiter released by the event sees the
        // finished result.
        BuildCompleted.Set();
    }
}
