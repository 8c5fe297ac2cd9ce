/*
 * Gives managed code a view of a native COM component: a stdcall status callback and
 * IUnknown-based interfaces for a file store, node table, blob writer, comparer and index. The
 * marshaller calls each member by its vtable slot, so member order must match the native layout;
 * reordering or inserting a member breaks every call after it. Members marked PreserveSig return
 * the raw HRESULT as an int for the caller to check, while the other members have a failing
 * HRESULT turned into an exception.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The StdCall layout lets native code call this through a plain function pointer, and the status
/// comes back in the out parameter, apart from the int return.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int ReadStatusDelegate(out uint status);


[ComImport]
[Guid("23170F69-40C1-278A-0000-000600600000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeFileStore
{
    [PreserveSig]
    int Query(IBlockStream stream, [In] ref ulong maxStartPosition, [MarshalAs(UnmanagedType.Interface)] INativeHandler handler);
    void Reset();
    uint GetCount();
    void Open(uint index, PropertyId propertyId, ref NativeVariant value);
    [PreserveSig]
    int Enumerate(uint[] indices, uint count, int mode, [MarshalAs(UnmanagedType.Interface)] INativeNodeTable table);
    void Seek(uint propertyId, ref NativeVariant value);
    uint GetPosition();
    void GetInfo(uint index, [MarshalAs(UnmanagedType.BStr)] out string name, out PropertyId propertyId, out ushort type);
    uint GetLength();
    void SetInfo(uint index, [MarshalAs(UnmanagedType.BStr)] string name, ref uint propertyId, ref ushort type);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600200000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeNodeTable
{
    void SetSize(ulong size);
    void GetSize([In] ref ulong size);
    [PreserveSig]
    int GetChild(uint index, [MarshalAs(UnmanagedType.Interface)] out INativeBlob blob, NativeNodeKey key);
    void Remove(NativeNodeKey key);
    void Register(ErrorCode errorCode);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300020000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBlob
{
    [PreserveSig]
    int Write([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeComparer
{
    int Compare(IntPtr first, IntPtr second, int length);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600800000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeIndex
{
    void SetSize(ulong size);
    void GetPosition([In] ref ulong position);
    [PreserveSig]
    int GetRange(uint index, ref int start, ref int end, ref uint flags);
    [PreserveSig]
    int Open(uint index, PropertyId propertyId, ref NativeVariant value);
    [PreserveSig]
    int GetEntry(uint index, [MarshalAs(UnmanagedType.Interface)] out IStreamReader reader);
    void Register(ErrorCode errorCode);
    long GetOffset(IntPtr handle);
}

