using System;
using System.Collections.Generic;

/// <summary>
/// ClipVolume is a struct holding a List, so a copy shares the same Planes list; changing Planes
/// through one copy changes it for the other as well.
/// </summary>
public struct ClipVolume
{
    public string Type;
    public int Version;
    public List<ClipPlane> Planes;
    /// <summary>
    /// Null means no oriented box applies and only Planes define the clip.
    /// </summary>
    public ViewBoxSettings? OrientedBox;
    public bool Enabled;
    public bool Linked;
}
