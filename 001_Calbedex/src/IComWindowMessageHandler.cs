/*
 * COM interface that passes a window handle, a raw data pointer and an integer code to native
 * message handling.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600030000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
interface IComWindowMessageHandler
{
    /// <summary>
    /// There is no PreserveSig, so the int is the native retval and a failing HRESULT throws.
    /// </summary>
    int HandleMessage(System.IntPtr handle, System.IntPtr data, int code);
}
