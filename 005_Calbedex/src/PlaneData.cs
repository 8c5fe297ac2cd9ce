/*
 * Clipping plane: normal vector, distance along it and an enabled flag.
 */
using System.Collections.Generic;

public struct PlaneData
{
    public string Type;
    public int Version;
    public List<double> Normal;
    public double Distance;
    public bool Enabled;
}
