/*
 * COM interface for reading from, writing to and seeking within a native storage.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Interop;
using Autodesk.Navisworks.Api.Plugins;
using Calbedex.Plugins.Core.Client.Shared.Models;
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300040000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
interface IComStorage
{
    /// <summary>
    /// PreserveSig returns the HRESULT as an int, and the buffer's marshalled length is taken from
    /// size.
    /// </summary>
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    int ReadStorage([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1), In] byte[] buffer, uint size, System.IntPtr processed);


    /// <summary>
    /// This method is not PreserveSig, so a failing HRESULT surfaces as an exception.
    /// </summary>
    void WriteStorage(long offset, uint size, System.IntPtr written);

    /// <summary>
    /// The HRESULT of the seek comes back as an int for the caller to check.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    [PreserveSig]
    int SeekStorage(long offset);
}
