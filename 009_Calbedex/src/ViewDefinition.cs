/*
 * View settings struct holding clipping planes, an optional oriented box, and enabled and linked
 * flags.
 */
using System.Collections.Generic;

public struct ViewDefinition
{
    public string Type;
    public int Version;
    public List<ClippingPlane> Planes;
    public SceneTransform? OrientedBox;
    public bool Enabled;
    public bool Linked;
}
