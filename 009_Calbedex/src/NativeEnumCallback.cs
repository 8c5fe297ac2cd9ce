/*
 * Stdcall delegate that fills a property value by reference and returns an int.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NativeEnumCallback(ArchiveProperty property, ref PropVariant value);
