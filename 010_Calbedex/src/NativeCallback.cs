/*
 * Stdcall callback that takes a context pointer and a variant by reference and returns an int.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCallback(ContextPointer context, ref NativeVariant value);
