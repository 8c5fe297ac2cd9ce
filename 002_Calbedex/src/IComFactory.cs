using System;
using System.IO;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600400000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComFactory
{
    [return: MarshalAs(UnmanagedType.Interface)]
    INativeFileReader CreateInstance(uint index);
}
