using System;
using System.Runtime.InteropServices;

/// <summary>
/// Pack 4 and the explicit Size of 28 fix the native layout. Changing either field type changes the
/// offsets the native side reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct SizedPair
{
    public Obstacle Item;
    public Vector32 Size;
}
