using System;
using System.Runtime.InteropServices;

/// <summary>
/// The GUID must match the native interface exactly. Method order defines the vtable layout, so
/// members must never be reordered, inserted or removed.
/// </summary>
[ComImport]
[Guid("23170F69-40C1-278A-0000-000000050000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeHandle
{
    void Retain(ulong value);
    void Fetch([In] ref ulong value);
}
