using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class Bounds
{
    public double MinX;
    public double MinY;
    public double MaxX;
    public double MaxY;
    /// <summary>
    /// Min and max alone cannot tell an unset box from a real one, so this flag records it.
    /// </summary>
    public bool IsValid;
}
