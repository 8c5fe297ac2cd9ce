using System.Collections.Generic;
using System.Runtime.InteropServices;

public struct OrientedBoundingBox
{
    public string Type;
    public int Version;
    public bool Enabled;
    /// <summary>
    /// A list of coordinate lists, so the per-corner layout is set by whoever builds it rather than
    /// by this type.
    /// </summary>
    public List<List<double>> Box;
    public List<double> Rotation;
}
