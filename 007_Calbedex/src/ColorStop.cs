using System;
using System.Collections.Generic;

internal sealed class ColorStop
{
    public string Name;
    public double Value;
    public int Red;
    public int Green;
    public int Blue;
    public int Alpha;
    public double Min;
    public double Max;
}
