/*
 * Native write sink reached through an IUnknown vtable, so the layout of its single method must
 * match the native interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300020000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComBufferWriter
{
    /// <summary>
    /// PreserveSig returns the native status code as is, SizeParamIndex 1 makes size the number of
    /// data bytes that are marshaled, and processedSize is a raw pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Write([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
}
