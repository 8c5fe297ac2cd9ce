using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeReader
{
    /// <summary>
    /// Returns the count of bytes actually read, which can be less than size; a zero return at end
    /// of stream should end the read loop.
    /// </summary>
    uint ReadChunk([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);

    void SetPosition(long offset, uint origin, IntPtr newPosition);
}
