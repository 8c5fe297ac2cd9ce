using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The layout is sequential, a uint followed by a pointer, so any padding before the pointer
/// depends on the process bitness.
/// </summary>
internal struct NativeHandle
{
    private readonly uint id;
    private readonly IntPtr pointer;
}
