using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Value type, so copies are independent. Edits to a copy do not reach the stored state, except
/// through the shared lists.
/// </summary>
public struct ClipState
{
    public string Type;
    public int Version;
    public List<PlaneData> Planes;
    /// <summary>
    /// Null means no box clip is present.
    /// </summary>
    public OrientedBoxData? OrientedBox;
    public bool Enabled;
    public bool Linked;
}
