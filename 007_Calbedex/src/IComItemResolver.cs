/// <summary>
/// IUnknown-based COM interface that resolves data for a registration and opens a named
/// INativeReader. Declaration order fixes the vtable slots, so the members must not be reordered.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600300000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComItemResolver
{
    void Resolve(ComRegistration registration, nint data);

    /// <summary>
    /// PreserveSig hands back the raw HRESULT instead of throwing, so check it before using reader.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int Open([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out INativeReader reader);
}
