/*
 * Native store of settings and file properties reached through an IUnknown vtable, so its methods
 * must stay in this exact order. SetDefaults, GetFileProperty and GetStream keep PreserveSig and
 * return their int status, while for the other methods the interop layer turns a failing result
 * into an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600800000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComSettingsStore
{
    void ResetSize(ulong size);
    void ReadPosition([In] ref ulong position);
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int SetDefaults(uint index, ref int first, ref int second, ref uint flags);
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetFileProperty(uint index, FileProperty property, ref FileInfoBuffer value);
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetStream(uint index, [MarshalAs(UnmanagedType.Interface)] out IComStreamReader stream);
    void CheckHandle(ComObjectRef handle);
    long GetCapabilities(IntPtr handle);
}
