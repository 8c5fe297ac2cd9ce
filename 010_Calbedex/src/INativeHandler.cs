/*
 * COM handler over IUnknown that takes two native pointers to register or unregister callbacks;
 * its vtable order is fixed.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600100000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeHandler {
    void RegisterCallbacks(IntPtr first, IntPtr second);
    void UnregisterCallbacks(IntPtr first, IntPtr second);
}
