using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeSink
{
    /// <summary>
    /// The HRESULT comes back as the int result, so an unsupported or failed attach reports a code
    /// instead of throwing.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Attach([MarshalAs(UnmanagedType.Interface)] IComStream stream, uint index, [MarshalAs(UnmanagedType.Interface)] IComPropertyStore store);

    void Detach(IntPtr handle);
}
