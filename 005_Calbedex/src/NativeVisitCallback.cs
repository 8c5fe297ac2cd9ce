/*
 * Stdcall callback from native code visiting one item, returning an int status.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeVisitCallback(NativeItemInfo item, ref HandleRef handle);
