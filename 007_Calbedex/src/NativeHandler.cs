/// <summary>
/// Stdcall callback that takes a native context, fills an output by reference and returns an int.
/// </summary>
[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
internal delegate int NativeHandler(NativeContext context, ref NativeOutput output);
