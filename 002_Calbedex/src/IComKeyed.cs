using System;
using System.IO;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000000050000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComKeyed
{
    void SetKey(ulong key);
    void GetKey([In] ref ulong key);
}
