using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// A clipping plane is a normal vector plus a distance along it.
/// </summary>
public struct PlaneData
{
    public string Type;
    public int Version;
    public List<double> Normal;
    public double Distance;
    public bool Enabled;
}
