/// <summary>
/// Stdcall native callback that takes class and interface GUIDs by reference, returns an interface
/// object through the out parameter and reports an int status.
/// </summary>
[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
internal delegate int ComQueryDelegate([System.Runtime.InteropServices.In] ref System.Guid classId, [System.Runtime.InteropServices.In] ref System.Guid interfaceId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out object instance);
