/*
 * Value struct with a type tag, version, normal components as a list, a distance and an enabled
 * flag.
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
