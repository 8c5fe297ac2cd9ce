/*
 * Declares COM interfaces identified by fixed GUIDs, plus two callback delegates for native code
 * to call. These interfaces derive from IUnknown, so the order of their methods defines the vtable
 * slots. Reordering, inserting or removing a method therefore breaks calls across the boundary.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000000050000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBuffer {
    void SetTotal(ulong total);
    void GetHandle([In] ref ulong handle);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeDrawing {
    int Render(nint source, nint target, int flags);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600600000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeGraphics {
    /// <summary>
    /// PreserveSig returns the raw HRESULT as int instead of letting the runtime turn a failure
    /// into an exception, so callers must check the value themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Query(IFileStream stream, [In] ref ulong position, [MarshalAs(UnmanagedType.Interface)] IBufferHost host);
    void Release();
    uint GetFlags();
    void Configure(uint index, ItemDescriptor descriptor, ref ItemBuffer buffer);
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Enumerate(uint[] indices, uint count, int mode, [MarshalAs(UnmanagedType.Interface)] IFileWriter writer);
    void Lookup(uint index, ref ItemBuffer buffer);
    uint GetCount();
    void GetInfo(uint index, [MarshalAs(UnmanagedType.BStr)] out string name, out ItemDescriptor descriptor, out ushort kind);
    uint GetPropertyCount();
    void GetName(uint index, [MarshalAs(UnmanagedType.BStr)] string name, ref uint id, ref ushort kind);
}

/// <summary>
/// Native code calls through this delegate, so the managed instance must stay referenced as long as
/// native code may invoke it, or the garbage collector can reclaim it.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeEnumCallback(abw item, ref ItemBuffer buffer);

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeSelectCallback(uint index, abw item, ref ItemBuffer buffer);
