/*
 * IUnknown-based COM sink that is notified with two native pointers when a hook is set and when it
 * is removed.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600100000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeHookSink
{
    void OnHook(IntPtr first, IntPtr second);
    void OnUnhook(IntPtr first, IntPtr second);
}
