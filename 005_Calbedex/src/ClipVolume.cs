/*
 * Clipping setup of planes plus an optional oriented box; the nullable box lets a volume carry
 * planes alone.
 */
using System.Collections.Generic;

public struct ClipVolume
{
    public string Type;
    public int Version;
    public List<PlaneData> Planes;
    public OrientedBoxData? OrientedBox;
    public bool Enabled;
    public bool Linked;
}
