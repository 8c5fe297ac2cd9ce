/*
 * Viewpoint state: type, version, clip planes, an optional oriented box, and enabled and linked
 * flags; in a default value the references are null.
 */
using System.Collections.Generic;

public struct ViewpointData
{
    public string Type;
    public int Version;
    public List<ClipPlane> Planes;
    public ElementPlacement? OrientedBox;
    public bool Enabled;
    public bool Linked;
}
