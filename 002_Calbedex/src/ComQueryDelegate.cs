/*
 * Stdcall native callback that takes class and interface GUIDs, returns an int status and hands
 * back a COM object.
 */
using System;
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int ComQueryDelegate([In] ref Guid classId, [In] ref Guid interfaceId, [MarshalAs(UnmanagedType.Interface)] out object instance);
