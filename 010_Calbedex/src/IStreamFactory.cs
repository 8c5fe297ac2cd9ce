/*
 * COM factory returning an IStreamReader for each uint index, marshalled as an interface; its
 * vtable order is fixed.
 */
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600400000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IStreamFactory {
    [return: MarshalAs(UnmanagedType.Interface)]
    IStreamReader CreateStreamReader(uint index);
}
