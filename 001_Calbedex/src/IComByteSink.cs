/*
 * COM interface that takes bytes from managed code and hands them to a native sink.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.Plugins;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Document = Autodesk.Navisworks.Api.Document;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300020000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
interface IComByteSink
{
    /// <summary>
    /// PreserveSig returns the HRESULT as an int, so the caller checks it instead of catching an
    /// exception. buffer is copied to the native side only, its length taken from size, and written
    /// is passed as a raw pointer that the marshaller neither reads nor fills.
    /// </summary>
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    int WriteBytes([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1), In] byte[] buffer, [MarshalAs(UnmanagedType.U4)] uint size, IntPtr written);
}
