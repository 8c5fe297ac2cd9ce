using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeFile
{
    /// <summary>
    /// PreserveSig returns the native HRESULT as the int result instead of throwing, so callers
    /// must check it themselves; zero means success.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int ReadBuffer([In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size, IntPtr processedSize);

    /// <summary>
    /// Without PreserveSig a failing HRESULT is turned into an exception here. The new position is
    /// written through newPosition, which may be IntPtr.Zero when the caller does not need it.
    /// </summary>
    void SetPosition(long offset, uint origin, IntPtr newPosition);

    [MethodImpl(MethodImplOptions.PreserveSig)]
    int SetSize(long size);
}
