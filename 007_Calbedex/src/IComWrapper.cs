/// <summary>
/// IUnknown-based COM wrapper with seed access, per-index stream opening tied to a sink handle,
/// sink unbinding and subject registration. Vtable order follows the declaration order.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600200000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComWrapper
{
    void SetSeed(ulong seed);

    void GetSeed([System.Runtime.InteropServices.In] ref ulong seed);

    /// <summary>
    /// PreserveSig returns the HRESULT, so test it before using stream.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int OpenStream(uint index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IComStream stream, ComSinkHandle sink);

    void Unbind(ComSinkHandle sink);

    void Advise(ComSubject subject);
}
