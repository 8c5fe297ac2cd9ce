/*
 * Grades how sharply the normals of this edge's triangles oppose each other; callers fill the
 * triangle list through GetCandidates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class SpacingValidator : GraphEdge
{
    private List<Triangle> triangles;

    public SpacingValidator(ModelItem2 first, ModelItem2 second) : base(first, second)
    {
        this.triangles = new List<Triangle>();
    }

    public SpacingValidator.SpacingResult ValidateSpacing(out double spacing)
    {
        // Spacing stays 1 unless at least two usable normals are compared. A None result can then
        // carry spacing 0.
        spacing = 1.0;
        if (this.triangles.Count == 1)
        {
            return SpacingValidator.SpacingResult.Single;
        }
        if (this.triangles.Count > 0)
        {
            List<Vector33> normals = new List<Vector33>(this.triangles.Count);
            int index = this.triangles.First<Triangle>().GetIndex();
            foreach (Triangle triangle in this.triangles)
            {
                // A triangle with a repeated vertex or a near-zero normal adds no normal but still
                // takes part in the index check. The first index that differs returns Mismatch.
                if (!triangle.HasDuplicateVertex())
                {
                    Vector33 normal = triangle.ComputeNormal();
                    if (normal.Length() > 9.99999993922529E-09)
                    {
                        normals.Add(Vector33.Normalize(normal));
                    }
                }
                if (index != triangle.GetIndex())
                {
                    return SpacingValidator.SpacingResult.Mismatch;
                }
            }
            if (normals.Count < 2)
            {
                return SpacingValidator.SpacingResult.Single;
            }
            spacing = -1.0;
            for (int i = 0; i < normals.Count; i++)
            {
                for (int j = i + 1; j < normals.Count; j++)
                {
                    spacing = Math.Max(spacing, -Vector33.Dot(normals[i], normals[j]));
                }
            }
            // The strongest opposition is shifted by 0.1, scaled by 1.1 and clamped to [0,1].
            // Opposite normals give 0.99, and a value of 0.1 or less gives 0 and None.
            spacing = Math.Max(0.0, Math.Min((spacing - 0.10000000149011612) * 1.100000023841858, 1.0));
            if (spacing > 0.0)
            {
                return SpacingValidator.SpacingResult.Overlap;
            }
        }
        return SpacingValidator.SpacingResult.None;
    }

    /// <summary>
    /// Returns the list itself, not a copy, so what callers add to it is what ValidateSpacing sees.
    /// </summary>
    public List<Triangle> GetCandidates()
    {
        return this.triangles;
    }

    public enum SpacingResult
    {
        None = 0,
        Single = 1,
        Overlap = 2,
        Mismatch = 3
    }
}
