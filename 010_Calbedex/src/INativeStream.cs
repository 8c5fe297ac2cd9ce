/*
 * Native COM write stream: Write and SetSize use PreserveSig and return HRESULT codes that callers
 * must check, while Seek throws when it gets a failure HRESULT.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeStream {
    [PreserveSig]
    int Write([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
    void Seek(long offset, uint origin, IntPtr newPosition);
    [PreserveSig]
    int SetSize(long size);
}
