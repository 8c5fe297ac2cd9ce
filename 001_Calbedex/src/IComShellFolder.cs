/*
 * COM interface over an indexed set of native items. It counts them, reads and writes each item's
 * info and name, reports an index and flags, queries several items at once, and binds an item from
 * a buffer into a sink. As with every IUnknown-based import here, the order of declaration sets
 * the vtable layout, so members must not be moved or inserted between existing ones.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;

[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600600000")]
[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
interface IComShellFolder
{
    /// <summary>
    /// This MethodImpl form of PreserveSig returns the HRESULT unchecked as an int, and position is
    /// passed as a pointer to the caller's value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int BindToItem(INativeBuffer buffer, [global::System.Runtime.InteropServices.In] ref ulong position, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] INativeSink sink);

    void Reset();

    /// <summary>
    /// The count comes back through the hidden retval slot, and a failure throws.
    /// </summary>
    uint GetCount();

    /// <summary>
    /// info is passed by reference, so the native side works on the caller's struct in place.
    /// </summary>
    void SetItemInfo(uint index, NativeItemKind kind, ref NativeItemInfo info);

    /// <summary>
    /// indices is passed as a pointer to its first element with no length attached, so count is the
    /// only size the native side receives and must not exceed indices.Length.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int GetItems(uint[] indices, uint count, int mode, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] INativeQuery query);

    void GetItemInfo(uint index, ref NativeItemInfo info);

    uint GetIndex();

    /// <summary>
    /// The name arrives as a BSTR, which the marshaller turns into a string and frees.
    /// </summary>
    void GetItemName(uint index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, out NativeItemKind kind, out ushort flags);

    uint GetFlags();

    /// <summary>
    /// The name is sent as a BSTR, while size and flags go by reference and may be changed by the
    /// native call.
    /// </summary>
    void SetItemName(uint index, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string name, ref uint size, ref ushort flags);
}
