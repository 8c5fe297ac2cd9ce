/*
 * Declares COM interfaces, stdcall callback delegates and a handle struct for calling native code
 * through IUnknown-based vtables. Methods without PreserveSig turn a failing HRESULT into a thrown
 * exception, while PreserveSig methods return it as an int for the caller to check.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// With InterfaceIsIUnknown, the runtime binds methods by their declaration order after the
/// IUnknown slots, so reordering or inserting members would call the wrong native entry.
/// </summary>
[ComImport]
[Guid("23170F69-40C1-278A-0000-000600100000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeSink
{
    void Advise(IntPtr source, IntPtr sink);
    void Unadvise(IntPtr source, IntPtr sink);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBuffer
{
    /// <summary>
    /// SizeParamIndex = 1 makes the marshaller use size when copying data back, so the array must
    /// hold at least size bytes.
    /// </summary>
    uint Read([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
    void MapRegion(long offset, uint origin, IntPtr position);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600800000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeHandle
{
    void Register(ulong total);
    void Unregister([In] ref ulong completed);

    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetSize(uint index, ref int width, ref int height, ref uint flags);

    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetInfo(uint index, NativeInfoKind kind, ref NativeResult result);

    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetObject(uint index, [MarshalAs(UnmanagedType.Interface)] out IComByteReader reader);

    void SetProgress(INativeProgress progress);
    long GetHandleValue(IntPtr handle);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600200000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeQuery
{
    void Register(ulong total);
    void Unregister([In] ref ulong completed);

    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetOutput(uint index, [MarshalAs(UnmanagedType.Interface)] out IComByteSink sink, QueryOptions options);

    void Configure(QueryOptions options);
    void SetProgress(INativeProgress progress);
}

/// <summary>
/// A delegate passed to native code as a function pointer must stay reachable for as long as native
/// code may call it; otherwise the collected thunk gets invoked.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCallback(uint index, NativeItem item, ref NativeResult result);

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeEnumCallback(NativeItem item, ref NativeResult result);

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeQueryCallback([In] ref Guid classId, [In] ref Guid interfaceId, [MarshalAs(UnmanagedType.Interface)] out object instance);

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCountCallback(out uint count);

internal struct ProcessHandle
{
    private readonly uint id;
    private readonly IntPtr handle;
}
