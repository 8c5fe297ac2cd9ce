/// <summary>
/// IUnknown-based COM stream interface with a single read method that writes into a caller-supplied
/// byte array.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000300020000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComStream
{
    /// <summary>
    /// SizeParamIndex = 1 ties the marshalled array length to size. processedSize is a raw pointer
    /// that may receive the count actually read, and the int result is the HRESULT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int Read([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] buffer, uint size, nint processedSize);
}
