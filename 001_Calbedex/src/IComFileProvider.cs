/*
 * COM interface that returns an IComByteReader for the file at a numeric index.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop;
using Autodesk.Navisworks.Api.Plugins;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600400000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
interface IComFileProvider
{
    /// <summary>
    /// Without PreserveSig the reader comes back through a hidden out parameter, and a failing
    /// HRESULT throws.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IComByteReader GetFile(uint index);
}
