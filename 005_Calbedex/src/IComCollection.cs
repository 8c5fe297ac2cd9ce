/*
 * COM interface bound by its fixed GUID for an indexed collection that is opened from a native
 * buffer at a position, counted, and read or updated item by item. As with any IUnknown-based
 * interop interface, calls dispatch by vtable slot, so the declared member order must not change.
 */
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600600000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComCollection
{
    /// <summary>
    /// PreserveSig returns the native HRESULT as an int instead of throwing, so callers must check
    /// it; position is passed by reference.
    /// </summary>
    [PreserveSig]
    int Open(INativeBuffer buffer, [In] ref ulong position, [MarshalAs(UnmanagedType.Interface)] INativeResourceMap resources);

    void Close();

    uint GetCount();

    void GetItem(uint index, NativeSink sink, ref HandleRef handle);

    /// <summary>
    /// Also returns the raw HRESULT rather than raising an exception.
    /// </summary>
    [PreserveSig]
    int FillBuffer(uint[] indices, uint count, int mode, [MarshalAs(UnmanagedType.Interface)] IComStorageHandle storage);

    void SetItem(uint index, ref HandleRef handle);

    uint GetVersion();

    void QueryInfo(uint index, [MarshalAs(UnmanagedType.BStr)] out string name, out NativeSink sink, out ushort kind);

    uint GetFlags();

    void UpdateInfo(uint index, [MarshalAs(UnmanagedType.BStr)] string name, ref uint flags, ref ushort kind);
}
