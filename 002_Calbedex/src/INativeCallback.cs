/*
 * IUnknown-based COM callback that takes two native pointers and an int and returns an int.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeCallback
{
    int Invoke(IntPtr first, IntPtr second, int value);
}
