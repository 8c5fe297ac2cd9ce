using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

/// <summary>
/// The GUID and method order must match the native vtable exactly. Reordering or inserting members
/// breaks the COM call layout.
/// </summary>
[ComImport]
[Guid("23170F69-40C1-278A-0000-000600A00000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeCommandSink
{
    /// <summary>
    /// PreserveSig hands the HRESULT back as the int result instead of throwing, so callers must
    /// check it themselves.
    /// </summary>
    [PreserveSig]
    int Attach([MarshalAs(UnmanagedType.Interface)] INativeBlob blob, uint flags, [MarshalAs(UnmanagedType.Interface)] INativeIndex index);

    void SetParentWindow(nint handle);
}
