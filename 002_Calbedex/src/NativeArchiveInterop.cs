/*
 * Declares callback delegates and COM interfaces for calling into a native component. The COM
 * interfaces derive from IUnknown, so the order of their methods fixes the vtable slots;
 * inserting, removing or reordering a method makes every later call reach the wrong native
 * function. Methods marked PreserveSig hand back the native int status for the caller to check,
 * while the rest turn a failing status into a thrown exception. INativeBuffer extends
 * IStreamWriter with bounds, checksum and release calls.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// StdCall so native code can invoke it; a delegate passed to native code must stay referenced
/// while it may be called, or the garbage collector can reclaim it.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCallback(bsz context, ref mb value);

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeProgressCallback(uint index, bsz context, ref mb value);

internal interface INativeBuffer : IStreamWriter
{
    void SetBounds(uint first, uint second, uint third, uint fourth);
    uint ComputeChecksum(uint[] values);
    void Release(uint count);
}

internal struct NativeHandle
{
    private readonly uint id;
    private readonly IntPtr handle;
}

internal interface IStreamWriter
{
    void WriteStream(Stream stream);
    void ReleaseStream();
    void Reset();
    byte ReadByte(int index);
    uint GetMatchLength(int index, uint distance, uint limit);
    uint GetLength();
}

internal interface IStreamConsumer
{
    void SetStream(Stream stream);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600600000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComDocument
{
    /// <summary>
    /// PreserveSig: the return is the raw native status and is not converted to an exception, so
    /// callers must test it themselves.
    /// </summary>
    [PreserveSig]
    int Open(cex stream, [In] ref ulong maxCheckStart, [MarshalAs(UnmanagedType.Interface)] INativeHookSink callback);
    void Close();
    uint GetDocumentId();
    void GetElementData(uint index, baq propertyId, ref mb value);
    [PreserveSig]
    int ReadElements(uint[] indices, uint count, int testMode, [MarshalAs(UnmanagedType.Interface)] IComStreamSource source);
    void GetArchiveData(uint propertyId, ref mb value);
    uint GetElementCount();
    /// <summary>
    /// The name comes back as a BSTR and is converted into a managed string by the marshaler.
    /// </summary>
    void GetElementName(uint index, [MarshalAs(UnmanagedType.BStr)] out string name, out baq propertyId, out ushort varType);
    uint GetVersion();
    void GetArchiveElementName(uint index, [MarshalAs(UnmanagedType.BStr)] string name, ref uint propertyId, ref ushort varType);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComByteStream
{
    /// <summary>
    /// SizeParamIndex 1 tells the marshaler to take the array length from size; processedSize is a
    /// raw pointer, so the caller supplies the memory for the count.
    /// </summary>
    [PreserveSig]
    int ReadBytes([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
    /// <summary>
    /// Without PreserveSig, a failing status from Seek is thrown as an exception instead of being
    /// returned.
    /// </summary>
    void Seek(long offset, uint origin, IntPtr newPosition);
    [PreserveSig]
    int GetPosition(long position);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600800000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComTreeNode
{
    /// <summary>
    /// The first two methods match IComKeyed's SetKey and GetKey slots, the same as in
    /// IComStreamSource.
    /// </summary>
    void SetKey(ulong key);
    void GetKey([In] ref ulong key);
    [PreserveSig]
    int GetSize(uint index, ref int first, ref int second, ref uint size);
    [PreserveSig]
    int GetData(uint index, baq propertyId, ref mb value);
    [PreserveSig]
    int GetChild(uint index, [MarshalAs(UnmanagedType.Interface)] out INativeFileReader reader);
    void SetParent(le parent);
    long GetIndex(IntPtr handle);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000000050000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComKeyed
{
    void SetKey(ulong key);
    void GetKey([In] ref ulong key);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600200000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComStreamSource
{
    void SetKey(ulong key);
    void GetKey([In] ref ulong key);
    /// <summary>
    /// PreserveSig, so a failure shows up only in the returned int, and writer may be null when it
    /// is non-zero.
    /// </summary>
    [PreserveSig]
    int GetStream(uint index, [MarshalAs(UnmanagedType.Interface)] out IComByteWriter writer, ly mode);
    void SetStream(ly mode);
    void SetParent(le parent);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600400000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComFactory
{
    /// <summary>
    /// The returned interface pointer is wrapped in a runtime callable wrapper; failures throw
    /// because PreserveSig is absent.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    INativeFileReader CreateInstance(uint index);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300020000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComByteWriter
{
    /// <summary>
    /// Same array marshaling as ReadBytes: the length comes from size, and processedSize is a
    /// caller-owned pointer.
    /// </summary>
    [PreserveSig]
    int WriteBytes([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
}
