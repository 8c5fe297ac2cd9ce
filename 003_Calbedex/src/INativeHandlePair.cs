[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600100000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeHandlePair
{
    void SetHandles(nint p0, nint p1);
    void GetHandles(nint p0, nint p1);
}
