/*
 * Stdcall native callback returning an int status and passing a count back through its out
 * parameter.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int CountCallback(out uint count);
