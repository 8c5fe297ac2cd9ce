/*
 * COM interface bound by vtable order, so its methods must not be reordered; ReadBytes marshals
 * size elements into data.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IBlockStream {
    uint ReadBytes([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
    void Seek(long offset, uint origin, IntPtr newPosition);
}
