using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// This is a struct holding List references, so copying it copies only the references and both
/// copies share the same Planes list. A default ClipSettings has null Planes and a null
/// OrientedBox.
/// </summary>
public struct ClipSettings {
    public string Type;
    public int Version;
    public List<ClipPlane> Planes;
    /// <summary>
    /// Null means no oriented box is set. Check HasValue before reading Box or Rotation.
    /// </summary>
    public OrientedBoundingBox? OrientedBox;
    public bool Enabled;
    public bool Linked;
}
