/*
 * Native file provider reached through an IUnknown vtable: Open takes a writer, an index and a
 * settings store and returns its status code unchanged because of PreserveSig, while Close takes a
 * raw handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComFileProvider
{
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Open([MarshalAs(UnmanagedType.Interface)] IComBufferWriter writer, uint index, [MarshalAs(UnmanagedType.Interface)] IComSettingsStore store);
    void Close(IntPtr handle);
}
