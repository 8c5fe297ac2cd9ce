/*
 * IUnknown COM interface bound by GUID over indexed items. Stat, GetProperty and Clone return raw
 * HRESULTs, while the other methods turn a failing HRESULT into an exception.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600800000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeDirectory
{
    void Seek(ulong position);

    void Tell([In] ref ulong position);

    [PreserveSig]
    int Stat(uint index, ref int first, ref int second, ref uint flags);

    [PreserveSig]
    int GetProperty(uint index, PropertyId propertyId, ref PropVariant value);

    [PreserveSig]
    int Clone(uint index, [MarshalAs(UnmanagedType.Interface)] out IComStreamReader reader);

    void Subscribe(IComCallback callback);

    long Compare(IntPtr other);
}
