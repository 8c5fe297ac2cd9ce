using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class Rectangle4d
{
    public double X;
    public double Y;
    public double Width;
    public double Height;
}
