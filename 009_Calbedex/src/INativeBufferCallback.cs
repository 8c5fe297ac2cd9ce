using System;
using System.Runtime.InteropServices;

/// <summary>
/// Callback interface. Its parameters are raw pointers whose content native code owns.
/// </summary>
[ComImport]
[Guid("23170F69-40C1-278A-0000-000600100000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeBufferCallback
{
    void Seek(IntPtr files, IntPtr bytes);

    void Tell(IntPtr files, IntPtr bytes);
}
