/// <summary>
/// IUnknown-based COM interface for seed access, per-index size queries, resolving into a
/// NativeOutput, buffer retrieval, subject registration and reference release. The members follow
/// vtable order, and the ones without PreserveSig throw on a failing HRESULT.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600800000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComPropertyStore
{
    void SetSeed(ulong seed);

    void GetSeed([System.Runtime.InteropServices.In] ref ulong seed);

    /// <summary>
    /// Width, height and size are passed by ref so the native side can fill them, and the int
    /// result is the HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int GetSize(uint index, ref int width, ref int height, ref uint size);

    /// <summary>
    /// Returns the HRESULT directly; output is valid only if that result signals success.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int Resolve(uint index, ComRegistration registration, ref NativeOutput output);

    /// <summary>
    /// Returns the HRESULT, so check it before touching buffer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int GetBuffer(uint index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out INativeBuffer buffer);

    void Advise(ComSubject subject);

    long ReleaseRef(nint reference);
}
