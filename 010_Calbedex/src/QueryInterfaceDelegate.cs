/*
 * Stdcall delegate that resolves a class GUID and interface GUID pair to a COM object out
 * parameter.
 */
using System;
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int QueryInterfaceDelegate([In] ref Guid classId, [In] ref Guid interfaceId, [MarshalAs(UnmanagedType.Interface)] out object instance);
