/*
 * Header followed by body, in declaration order, with 4-byte packing and a fixed native size of 28
 * bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct ClientCallbackPair
{
    public CallbackHeader Header;
    public CallbackBody Body;
}
