/*
 * IUnknown COM interface bound by GUID. Methods marked PreserveSig return the raw HRESULT instead
 * of throwing.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBuffer
{
    [PreserveSig]
    int Read([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);

    void Write(long offset, uint origin, IntPtr newPosition);

    [PreserveSig]
    int Seek(long size);
}
