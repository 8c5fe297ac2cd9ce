using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600100000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeResourceMap
{
    void Register(IntPtr key, IntPtr value);

    void Unregister(IntPtr key, IntPtr value);
}
