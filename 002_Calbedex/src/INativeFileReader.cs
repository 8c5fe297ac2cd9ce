/*
 * COM reader that fills a caller-owned buffer; the marshaller sizes the array from the size
 * argument.
 */
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300010000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeFileReader
{
    uint Read([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] buffer, uint size);
}
