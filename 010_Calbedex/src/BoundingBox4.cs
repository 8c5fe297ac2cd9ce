using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class BoundingBox4
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;
    /// <summary>
    /// When IsValid is false the coordinates carry no meaning and should not be used for extents.
    /// </summary>
    public bool IsValid;
}
