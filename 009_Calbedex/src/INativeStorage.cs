/*
 * IUnknown COM interface bound by GUID over an indexed collection. It counts items, describes
 * them, reads and renames their properties by index, and enumerates chosen indices through a host.
 * Query and Enumerate return raw HRESULTs; the other methods throw when the native call fails.
 */
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600600000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeStorage
{
    [PreserveSig]
    int Query(IComBufferReader reader, [In] ref ulong position, [MarshalAs(UnmanagedType.Interface)] INativeBufferCallback callback);

    void Lock();

    uint GetFlags();

    void GetProperty(uint index, PropertyId propertyId, ref PropVariant value);

    [PreserveSig]
    int Enumerate(uint[] indices, uint count, int mode, [MarshalAs(UnmanagedType.Interface)] IComHost host);

    void Rename(uint index, ref PropVariant value);

    uint GetCount();

    /// <summary>
    /// The name comes back as a BSTR, which the marshaller converts to a managed string.
    /// </summary>
    void Describe(uint index, [MarshalAs(UnmanagedType.BStr)] out string name, out PropertyId propertyId, out ushort type);

    uint GetMode();

    void Update(uint index, [MarshalAs(UnmanagedType.BStr)] string name, ref uint propertyId, ref ushort type);
}
