/*
 * COM storage-handle contract; member order fixes the vtable slots and must not change.
 */
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600200000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComStorageHandle
{
    void Lock(ulong value);

    void Unlock([In] ref ulong value);

    /// <summary>
    /// PreserveSig: the HRESULT comes back as an int, and writer is only meaningful when it signals
    /// success.
    /// </summary>
    [PreserveSig]
    int Bind(uint index, [MarshalAs(UnmanagedType.Interface)] out INativeWriter writer, NativeOperationMode mode);

    void Release(NativeOperationMode mode);

    void Register(CallbackTarget target);
}
