/*
 * Stdcall delegate that fills a property value by index and returns an int.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeCallback(uint index, ArchiveProperty property, ref PropVariant value);
