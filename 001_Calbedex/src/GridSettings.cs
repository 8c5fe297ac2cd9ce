using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class GridSettings
{
    public string Name;
    public double Scale;
    public int Width;
    public int Height;
    public int Columns;
    public int Rows;
    public double OffsetX;
    public double OffsetY;
}
