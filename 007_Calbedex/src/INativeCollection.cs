using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000600600000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeCollection
{
    /// <summary>
    /// maxCheckStartPosition is passed by reference, so the native side reads it and may update it;
    /// it must stay valid for the whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int InitializeNative(INativeReader reader, [In] ref ulong maxCheckStartPosition, [MarshalAs(UnmanagedType.Interface)] IComConnectionPoint callback);

    void ResetNative();

    uint GetCount();

    void SetItemAt(uint index, ComRegistration registration, ref NativeOutput value);

    /// <summary>
    /// The indices array is marshalled with its full length, so count should match how many entries
    /// the native side is meant to read.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int GetItems(uint[] indices, uint count, int testMode, [MarshalAs(UnmanagedType.Interface)] IComWrapper callback);

    void GetItemAt(uint index, ref NativeOutput value);

    uint GetCapacity();

    /// <summary>
    /// Both names are marshalled as BSTRs; the runtime frees the native string once it has copied
    /// it into a managed string.
    /// </summary>
    void GetItemInfo(uint index, [MarshalAs(UnmanagedType.BStr)] out string name, out ComRegistration registration, out ushort kind);

    uint GetPropertyCount();

    void SetItemInfo(uint index, [MarshalAs(UnmanagedType.BStr)] string name, ref uint registration, ref ushort kind);
}
