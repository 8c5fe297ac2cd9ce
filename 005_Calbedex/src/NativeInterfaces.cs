/*
 * Declares COM interop interfaces that let managed code call native objects through IUnknown
 * vtables: reading, seeking and writing byte buffers, opening storages and streams by name or
 * index, registering pointer pairs and attaching a writer to a session. Each interface is
 * ComImport with a fixed Guid, and the two StdCall delegates type native function pointers. Since
 * IUnknown-based calls go by slot position, members must keep their declared order and signatures.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBuffer
{
    /// <summary>
    /// SizeParamIndex = 1 takes the native array length from size, and Out copies the filled bytes
    /// back into data.
    /// </summary>
    uint Read([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);

    void Seek(long offset, uint origin, IntPtr newPosition);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600300000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IStorageFactory
{
    /// <summary>
    /// Without PreserveSig, a failing HRESULT is thrown as an exception instead of being returned.
    /// </summary>
    void Advise(NativeSink sink, IntPtr context);

    /// <summary>
    /// With PreserveSig the HRESULT comes back as the int, so callers check it before using
    /// storage.
    /// </summary>
    [PreserveSig]
    int GetStorage([MarshalAs(UnmanagedType.LPWStr)] string name, [MarshalAs(UnmanagedType.Interface)] out INativeBuffer storage);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300020000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeWriter
{
    [PreserveSig]
    int WriteBuffer([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600100000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeResourceMap
{
    void Register(IntPtr key, IntPtr value);

    void Unregister(IntPtr key, IntPtr value);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000000050000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeCounter
{
    void AddReference(ulong total);

    void Release([In] ref ulong completed);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300010000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeStream
{
    uint Read([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600800000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeSession
{
    void AddReference(ulong total);

    void Release([In] ref ulong completed);

    /// <summary>
    /// The ref arguments pass the caller's variables by address, so values written natively are
    /// read back after a success code.
    /// </summary>
    [PreserveSig]
    int GetSize(uint index, ref int width, ref int height, ref uint flags);

    [PreserveSig]
    int Advise(uint index, NativeSink sink, ref HandleRef handle);

    [PreserveSig]
    int GetStorage(uint index, [MarshalAs(UnmanagedType.Interface)] out INativeStream stream);

    void SetCallback(CallbackTarget callback);

    long GetOffset(IntPtr handle);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeFactory
{
    [PreserveSig]
    int Attach([MarshalAs(UnmanagedType.Interface)] INativeWriter writer, uint mode, [MarshalAs(UnmanagedType.Interface)] INativeSession session);

    void Detach(IntPtr handle);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBuffered
{
    [PreserveSig]
    int WriteChunk([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);

    void Seek(long offset, uint origin, IntPtr newPosition);

    [PreserveSig]
    int SetSize(long size);
}

/// <summary>
/// classId and interfaceId go in by reference, and the created object comes back through result as
/// a COM interface.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int CreateObjectDelegate([In] ref Guid classId, [In] ref Guid interfaceId, [MarshalAs(UnmanagedType.Interface)] out object result);

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCountCallback(out uint count);
