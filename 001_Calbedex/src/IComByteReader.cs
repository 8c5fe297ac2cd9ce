/*
 * COM interface that reads bytes from a native source into a caller-supplied buffer.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Plugins;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Shared.RestClient.Models;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300010000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
interface IComByteReader
{
    /// <summary>
    /// Without PreserveSig the native call returns an HRESULT, which throws on failure, and this
    /// uint arrives through a hidden trailing out parameter. The buffer's marshalled length comes
    /// from size, which is parameter index 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U4)]
    uint ReadBytes([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1), Out] byte[] buffer, uint size);
}
