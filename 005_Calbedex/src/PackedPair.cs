/*
 * Fixes the layout at 4-byte packing and exactly 28 bytes for native exchange.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct PackedPair
{
    public Color4 First;
    public Vector3F Second;
}
