using System;
using System.IO;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300020000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComByteWriter
{
    /// <summary>
    /// Writes up to size bytes. processedSize may receive the count actually taken.
    /// </summary>
    [PreserveSig]
    int WriteBytes([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
}
