using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300020000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeWriter
{
    /// <summary>
    /// The HRESULT comes back as an int rather than as an exception, and size gives the array
    /// length to marshal.
    /// </summary>
    [PreserveSig]
    int WriteBuffer([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
}
