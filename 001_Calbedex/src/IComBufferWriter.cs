/*
 * COM interface, bound by its Guid, that writes a given number of bytes into an IComByteSink along
 * with a native handle and then flushes through a raw context pointer. Because it derives from
 * IUnknown only, the order of its methods fixes their vtable slots, and reordering them would call
 * the wrong native function.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Grids;
using Autodesk.Navisworks.Api.Interop;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.Plugins;
using CalbedexNavisworksBIM.Core;
using CalbedexNavisworksBIM.Core.Extensions;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Shared.RestClient.Models;
using System;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Windows;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
interface IComBufferWriter
{
    /// <summary>
    /// PreserveSig hands back the native HRESULT as an int instead of throwing, so callers must
    /// check it; negative values mean failure.
    /// </summary>
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    int Write([MarshalAs(UnmanagedType.Interface)] IComByteSink sink, uint size, [MarshalAs(UnmanagedType.Interface)] INativeHandle handle);
    /// <summary>
    /// Flush has no PreserveSig, so a failing HRESULT comes back as an exception.
    /// </summary>
    void Flush(IntPtr context);
}
