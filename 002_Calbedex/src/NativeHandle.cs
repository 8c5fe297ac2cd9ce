using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Layout is an id followed by a raw native handle. Field order matters if this crosses into native
/// code.
/// </summary>
internal struct NativeHandle
{
    private readonly uint id;
    private readonly IntPtr handle;
}
