/*
 * COM reader over IUnknown; ReadBytes marshals size bytes into data and returns a uint count.
 */
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300010000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IStreamReader {
    uint ReadBytes([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
}
