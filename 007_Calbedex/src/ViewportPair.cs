using System;
using System.Collections.Generic;

/// <summary>
/// Size = 28 with Pack = 4 fixes the native size; if either field type grows, the layout will no
/// longer match what native code expects.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct ViewportPair
{
    public ViewportOrigin First;
    public Endpoint Second;
}
