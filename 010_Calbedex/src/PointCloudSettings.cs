using System.Collections.Generic;

public struct PointCloudSettings
{
    public string Type;
    public int Version;
    public List<ClippingPlane> Planes;
    /// <summary>
    /// Null when no oriented box is set; the clipping planes still apply.
    /// </summary>
    public TransformData? OrientedBox;
    public bool Enabled;
    public bool Linked;
}
