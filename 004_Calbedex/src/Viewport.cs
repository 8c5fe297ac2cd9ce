using System.Collections.Generic;
using System.Runtime.InteropServices;

internal struct Viewport {
    public int X;
    public int Y;
    public int Width;
    public int Height;
}
