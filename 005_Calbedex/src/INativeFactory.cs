using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeFactory
{
    /// <summary>
    /// Failures come back as the returned int, not as an exception.
    /// </summary>
    [PreserveSig]
    int Attach([MarshalAs(UnmanagedType.Interface)] INativeWriter writer, uint mode, [MarshalAs(UnmanagedType.Interface)] INativeSession session);

    void Detach(IntPtr handle);
}
