/// <summary>
/// Imported COM interface on an IUnknown vtable whose single method takes two native pointers and a
/// mode and returns an int.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("23170F69-40C1-278A-0000-000600030000")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComCallback
{
    int Execute(nint source, nint target, int mode);
}
