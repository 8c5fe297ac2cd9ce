using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class BoundingBox3
{
    /// <summary>
    /// Only X and Y bounds are kept; all four start at zero, not at infinities.
    /// </summary>
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;
}
