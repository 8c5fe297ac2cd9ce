/*
 * COM interface with a fixed GUID, deriving only from IUnknown, through which native code reports
 * site changes and releases handles.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComSiteAdvisor
{
    /// <summary>
    /// PreserveSig returns the HRESULT as this int; OnSiteRelease lacks PreserveSig, so a failing
    /// HRESULT there becomes an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int OnSiteChanged([MarshalAs(UnmanagedType.Interface)] IComByteWriter writer, uint index, [MarshalAs(UnmanagedType.Interface)] IComTreeNode node);

    void OnSiteRelease(IntPtr handle);
}
