/*
 * COM interface that registers a raw callback pointer for an item kind and looks up a file by name
 * into an INativeBuffer.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600300000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
interface IComFileEnumerator
{
    void Advise(NativeItemKind kind, IntPtr callback);

    /// <summary>
    /// The HRESULT is returned as-is, so check it before using the buffer that comes back.
    /// </summary>
    [PreserveSig]
    int TryGetFile([MarshalAs(UnmanagedType.LPWStr)] string name, [MarshalAs(UnmanagedType.Interface)] out INativeBuffer buffer);
}
