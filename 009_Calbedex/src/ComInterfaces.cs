/*
 * Declares COM interop contracts through which managed code and a native component call each other
 * via IUnknown-based vtables, along with a stdcall callback delegate and two structs. The
 * interfaces refer to one another: IComBufferWriter and IComHost deal in IComStreamWriter
 * instances, and IComFactory returns IComStreamReader instances. Methods marked PreserveSig return
 * the raw HRESULT as an int for the caller to check. For the other methods, the runtime turns a
 * failing HRESULT into an exception.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComBufferWriter
{
  [PreserveSig]
  int WriteChunk([MarshalAs(UnmanagedType.Interface)] IComStreamWriter writer, uint index, [MarshalAs(UnmanagedType.Interface)] INativeDirectory directory);

  void Flush(IntPtr handle);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComBufferReader
{
  /// <summary>
  /// Without PreserveSig, the uint result is the native method's trailing out value. SizeParamIndex
  /// = 1 makes the size argument give the element count that is marshalled for data.
  /// </summary>
  uint ReadChunk([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);

  void Seek(long offset, uint origin, IntPtr newPosition);
}

/// <summary>
/// StdCall matches the convention native code uses when it invokes this delegate through a function
/// pointer. Status comes back as the int result and the value through count.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int CountCallback(out uint count);

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600400000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComFactory
{
  [return: MarshalAs(UnmanagedType.Interface)]
  IComStreamReader CreateInstance(uint index);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300020000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComStreamWriter
{
  [PreserveSig]
  int Read([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300010000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComStreamReader
{
  uint ReadBytes([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
}

internal struct ComHandle
{
  private readonly uint   code;
  private readonly IntPtr handle;
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000000050000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComUInt64Writer
{
  void WriteValue(ulong value);

  void ReadValue([In] ref ulong value);
}

/// <summary>
/// Pack = 4 caps field alignment at four bytes, and Size = 28 fixes the struct's size as native
/// code sees it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, Size = 28)]
internal struct BoundsPair
{
  public Point3   Min;
  public Vector32 Max;
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComComparer
{
  int Compare(IntPtr first, IntPtr second, int size);
}

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600200000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComHost
{
  void WriteValue(ulong value);

  void ReadValue([In] ref ulong value);

  [PreserveSig]
  int CreateStream(uint index, [MarshalAs(UnmanagedType.Interface)] out IComStreamWriter stream, ComMode mode);

  void Attach(ComMode mode);

  void Detach(ComResult result);
}
