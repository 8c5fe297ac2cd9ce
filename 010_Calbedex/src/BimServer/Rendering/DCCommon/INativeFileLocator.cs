using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

/// <summary>
/// The GUID and member order must match the native interface layout.
/// </summary>
[ComImport]
[Guid("23170F69-40C1-278A-0000-000600300000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeFileLocator
{
    void Register(PropertyId id, nint handle);

    /// <summary>
    /// The HRESULT comes back as the result without an exception, and the stream is only meaningful
    /// when the call reports success.
    /// </summary>
    [PreserveSig]
    int GetFileHandle([MarshalAs(UnmanagedType.LPWStr)] string path, [MarshalAs(UnmanagedType.Interface)] out IBlockStream stream);
}
