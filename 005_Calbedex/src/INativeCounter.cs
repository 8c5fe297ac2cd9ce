using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000000050000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeCounter
{
    void AddReference(ulong total);

    /// <summary>
    /// completed is passed by reference, so the native side reads the caller's variable in place.
    /// </summary>
    void Release([In] ref ulong completed);
}
