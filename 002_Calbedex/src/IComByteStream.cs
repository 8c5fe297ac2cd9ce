using System;
using System.IO;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComByteStream
{
    /// <summary>
    /// SizeParamIndex = 1 makes the marshaller take the array length from size. The buffer must
    /// hold at least size bytes.
    /// </summary>
    [PreserveSig]
    int ReadBytes([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
    void Seek(long offset, uint origin, IntPtr newPosition);
    [PreserveSig]
    int GetPosition(long position);
}
