/*
 * Writable, seekable and resizable native target reached through an IUnknown vtable, so its
 * methods must keep this order to match the native slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComSceneBuilder
{
    /// <summary>
    /// The int status comes back as is, and size sets how many bytes of data are marshaled.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int Write([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);
    /// <summary>
    /// Because Seek lacks PreserveSig, a failing native result is raised as an exception instead of
    /// being returned.
    /// </summary>
    void Seek(long offset, uint origin, IntPtr newPosition);
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int SetSize(long size);
}
