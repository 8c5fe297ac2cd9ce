/*
 * Stdcall delegate taking class and interface GUIDs by reference and handing back a COM object via
 * out.
 */
using System;
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeQueryCallback([In] ref Guid classId, [In] ref Guid interfaceId, [MarshalAs(UnmanagedType.Interface)] out object instance);
