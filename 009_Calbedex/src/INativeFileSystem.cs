/*
 * COM interface bound by GUID. Lookup takes a wide-string name and returns its HRESULT directly,
 * handing back a block stream through out.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600300000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeFileSystem
{
    void GetProperty(PropertyId propertyId, IntPtr value);

    [PreserveSig]
    int Lookup([MarshalAs(UnmanagedType.LPWStr)] string name, [MarshalAs(UnmanagedType.Interface)] out IBlockStream reader);
}
