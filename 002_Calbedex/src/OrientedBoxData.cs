using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Box holds corner points as lists of coordinates. Rotation is a separate list of values.
/// </summary>
public struct OrientedBoxData
{
    public string Type;
    public int Version;
    public bool Enabled;
    public List<List<double>> Box;
    public List<double> Rotation;
}
