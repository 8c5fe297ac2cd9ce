[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000000050000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface INativeValueHolder
{
    void SetValue(ulong p0);
    void GetValue([System.Runtime.InteropServices.In] ref ulong p0);
}
