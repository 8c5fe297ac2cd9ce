using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComBufferReader
{
  /// <summary>
  /// SizeParamIndex = 1 tells the marshaller that size gives the length of data; size must not
  /// exceed the array length.
  /// </summary>
  uint ReadChunk([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);

  void Seek(long offset, uint origin, IntPtr newPosition);
}
