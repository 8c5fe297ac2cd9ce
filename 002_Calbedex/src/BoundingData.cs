using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Only the Min values and MaxX are required. The other extents and the transform values may be
/// absent.
/// </summary>
internal sealed class BoundingData
{
    public string Name;
    public string Type;
    public double MinX;
    public double MinY;
    public double MinZ;
    public double MaxX;
    public double? MaxY;
    public double? MaxZ;
    public double? Offset;
    public double? Scale;
    public double? Rotation;
}
