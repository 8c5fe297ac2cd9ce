using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[Guid("23170F69-40C1-278A-0000-000300010000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBuffer
{
    uint ReadChunk([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
}




/// <summary>
/// StdCall must match the native side; a delegate passed to native code must stay referenced for as
/// long as native code may call it, or the collector can free it.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCallback(uint index, NativeContext context, ref NativeOutput output);

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeStatusCallback(out uint status);
