/*
 * Value-type plane record; copying the struct copies its fields, but the copy still shares the
 * same Normal list.
 */
using System.Collections.Generic;

public struct ClippingPlane {
    public string Type;
    public int Version;
    public List<double> Normal;
    public double Distance;
    public bool Enabled;
}
