/*
 * Declares COM interop interfaces that managed code uses to call native objects by interface GUID,
 * plus a stdcall callback delegate and a two-field struct. Each interface derives from IUnknown
 * only, so the runtime maps its methods to vtable slots in declaration order. Reordering,
 * inserting or removing a member shifts every later slot and makes calls reach the wrong native
 * method. Members marked PreserveSig hand back the raw HRESULT as an int for the caller to test.
 * The others turn a failing HRESULT into an exception and return their native out value instead.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComStream
{
    /// <summary>
    /// SizeParamIndex = 1 makes the marshaller pass size elements of data. The In direction means
    /// the array travels to native code only, so nothing native writes into it is copied back.
    /// </summary>
    [PreserveSig]
    int ReadBytes([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
    void SeekPosition(long offset, uint origin, IntPtr newPosition);
    [PreserveSig]
    int SetLength(long length);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600600000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComRegistry
{
    /// <summary>
    /// The ulong is passed by reference, so native code receives its address rather than a copy of
    /// the value.
    /// </summary>
    [PreserveSig]
    int AddComponent(IComReader reader, [In] ref ulong size, [MarshalAs(UnmanagedType.Interface)] INativeHandleSet handles);
    void ClearAll();
    uint GetCount();
    void SetEntry(uint index, EntryKey key, ref NativeContext value);
    [PreserveSig]
    int EnumerateEntries(uint[] indices, uint count, int mode, [MarshalAs(UnmanagedType.Interface)] INativeHandle callback);
    void GetEntry(uint key, ref NativeContext value);
    uint GetCapacity();
    void GetInfo(uint index, [MarshalAs(UnmanagedType.BStr)] out string name, out EntryKey key, out ushort kind);
    uint GetFlags();
    void LookupInfo(uint index, [MarshalAs(UnmanagedType.BStr)] string name, ref uint key, ref ushort kind);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComReader
{
    /// <summary>
    /// Out with SizeParamIndex copies up to size bytes back into data after the call. The uint
    /// result is the native out value, not an HRESULT.
    /// </summary>
    uint ReadBlock([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
    void SeekPosition(long offset, uint origin, IntPtr newPosition);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300020000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComByteReader
{
    [PreserveSig]
    int ReadBytes([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600800000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComGeometry
{
    void SetToken(ulong token);
    void GetToken([In] ref ulong token);
    [PreserveSig]
    int GetDimensions(uint index, ref int first, ref int second, ref uint third);
    [PreserveSig]
    int SetEntry(uint index, EntryKey key, ref NativeContext value);
    [PreserveSig]
    int GetSubObject(uint index, [MarshalAs(UnmanagedType.Interface)] out IComBlock block);
    void SetCallback(NativeCallback2 callback);
    long GetOffset(IntPtr value);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600400000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComChildProvider
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IComBlock GetChild(uint index);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300010000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComBlock
{
    uint ReadBlock([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600300000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComNamedProvider
{
    void SetEntry(EntryKey key, IntPtr value);
    [PreserveSig]
    int GetNamedChild([MarshalAs(UnmanagedType.LPWStr)] string name, [MarshalAs(UnmanagedType.Interface)] out IComReader reader);
}

/// <summary>
/// StdCall matches the convention native code uses when it invokes a delegate marshalled as a
/// function pointer. Keep the delegate referenced while native code may still call it, or the
/// garbage collector can reclaim it.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCallback(out uint value);

internal struct ComHandle
{
    private readonly uint index;
    private readonly IntPtr handle;
}
