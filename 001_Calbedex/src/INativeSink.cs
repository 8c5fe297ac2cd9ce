using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The COM GUIDs identify these interfaces on the native side and have to match exactly; a GUID
/// that does not match makes the QueryInterface cast fail.
/// </summary>
[ComImport]
[Guid("23170F69-40C1-278A-0000-000600100000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeSink
{
    void Advise(IntPtr source, IntPtr sink);
    void Unadvise(IntPtr source, IntPtr sink);
}
