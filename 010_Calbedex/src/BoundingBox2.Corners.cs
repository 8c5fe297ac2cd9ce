using System.Collections.Generic;

/// <summary>
/// The eight corners of the box, which Frustum.ContainsAllPoints tests one by one.
/// </summary>
internal sealed partial class BoundingBox2
{
    public IEnumerable<Vector33> Corners()
    {
        foreach (double x in new[] { Min.X, Max.X })
            foreach (double y in new[] { Min.Y, Max.Y })
                foreach (double z in new[] { Min.Z, Max.Z })
                    yield return new Vector33(x, y, z);
    }
}
