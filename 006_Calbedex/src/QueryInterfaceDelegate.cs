/*
 * Stdcall native callback that takes class and interface GUIDs by reference and returns an int
 * status, giving the object out as a COM interface; keep the delegate referenced while native code
 * holds it.
 */
using System;
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int QueryInterfaceDelegate([In] ref Guid classId, [In] ref Guid interfaceId, [MarshalAs(UnmanagedType.Interface)] out object instance);
