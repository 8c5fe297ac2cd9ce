using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class ColorValue {
    public double Red;
    public double Green;
    public double Blue;
    public double Alpha;
    public bool Visible;
}
