using System;
using System.Collections.Generic;

internal sealed class ShapeMetrics
{
    public string Name;
    public string Code;
    public double X;
    public double Y;
    public double Z;
    public double Scale;
    public double? Min;
    public double? Max;
    public double? Offset;
    public double? Tolerance;
    public double? Ratio;
}
