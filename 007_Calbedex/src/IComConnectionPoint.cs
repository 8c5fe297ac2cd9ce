/// <summary>
/// IUnknown-based COM interface that adds or removes a sink, each call passing a cookie pointer;
/// method order fixes the vtable slots.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600100000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComConnectionPoint
{
    void Advise(nint sink, nint cookie);

    void Unadvise(nint sink, nint cookie);
}
