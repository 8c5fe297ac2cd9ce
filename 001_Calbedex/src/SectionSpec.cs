using System.Collections.Generic;
using System.Runtime.InteropServices;

public struct SectionSpec
{
    public string Type;
    public int Version;
    public List<ClippingPlane> Planes;
    /// <summary>
    /// Nullable so a section can be described by clipping planes alone, with no oriented box.
    /// </summary>
    public System.Nullable<OrientedBoundingBox> OrientedBox;
    public bool Enabled;
    public bool Linked;
}
