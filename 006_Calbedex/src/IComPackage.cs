/*
 * Native package whose GetStream returns the stream reader for an index, marshaled as a COM
 * interface.
 */
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600400000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComPackage
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IComStreamReader GetStream(uint index);
}
