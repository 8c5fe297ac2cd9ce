/*
 * Clipping plane described by a Normal component list, a Distance, a type tag, a version number
 * and an Enabled flag.
 */
using System.Collections.Generic;

public struct ClippingPlane
{
    public string Type;
    public int Version;
    public List<double> Normal;
    public double Distance;
    public bool Enabled;
}
