/*
 * COM interface, bound by its GUID, returning a native stream for an item index.
 */
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600400000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComElementProvider
{
    [return: MarshalAs(UnmanagedType.Interface)]
    INativeStream GetElement(uint index);
}
