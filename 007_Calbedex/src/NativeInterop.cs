/*
 * COM interop declarations: IUnknown-based interfaces found by fixed GUIDs, a handle struct and
 * two stdcall callback delegates. INativeCollection.InitializeNative takes an INativeReader, so a
 * reader object must exist before the collection is initialised. After that, its items are read or
 * written by uint index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// When a native object is cast to this interface, the runtime queries it for exactly this GUID, so
/// the value must match the native interface.
/// </summary>
[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeFile
{
    /// <summary>
    /// PreserveSig hands back the raw HRESULT instead of throwing, so callers must test the int.
    /// Members without it throw when the HRESULT signals failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int ReadBuffer([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);

    void SetPosition(long offset, uint origin, IntPtr newPosition);

    [MethodImpl(MethodImplOptions.PreserveSig)]
    int SetSize(long size);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeReader
{
    /// <summary>
    /// Without PreserveSig, the uint result is the native method's last out parameter. [Out] copies
    /// the bytes that native code wrote back into data.
    /// </summary>
    uint ReadChunk([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);

    void SetPosition(long offset, uint origin, IntPtr newPosition);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300010000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBuffer
{
    uint ReadChunk([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeSink
{
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Attach([MarshalAs(UnmanagedType.Interface)] IComStream stream, uint index, [MarshalAs(UnmanagedType.Interface)] IComPropertyStore store);

    void Detach(IntPtr handle);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600600000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeCollection
{
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int InitializeNative(INativeReader reader, [In] ref ulong maxCheckStartPosition, [MarshalAs(UnmanagedType.Interface)] IComConnectionPoint callback);

    void ResetNative();

    uint GetCount();

    void SetItemAt(uint index, ComRegistration registration, ref NativeOutput value);

    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetItems(uint[] indices, uint count, int testMode, [MarshalAs(UnmanagedType.Interface)] IComWrapper callback);

    void GetItemAt(uint index, ref NativeOutput value);

    uint GetCapacity();

    /// <summary>
    /// The marshaller turns the returned BSTR into a string and frees the native copy.
    /// </summary>
    void GetItemInfo(uint index, [MarshalAs(UnmanagedType.BStr)] out string name, out ComRegistration registration, out ushort kind);

    uint GetPropertyCount();

    void SetItemInfo(uint index, [MarshalAs(UnmanagedType.BStr)] string name, ref uint registration, ref ushort kind);
}

internal struct NativeHandle
{
    private readonly uint id;
    private readonly IntPtr pointer;
}

/// <summary>
/// A delegate passed as a native function pointer must stay referenced while native code can call
/// it, or the garbage collector may collect it.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCallback(uint index, NativeContext context, ref NativeOutput output);

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeStatusCallback(out uint status);
