using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBuffered
{
    /// <summary>
    /// Only size bytes of data are marshaled, so size must stay within the array length.
    /// </summary>
    [PreserveSig]
    int WriteChunk([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);

    void Seek(long offset, uint origin, IntPtr newPosition);

    [PreserveSig]
    int SetSize(long size);
}
