/*
 * Stdcall native callback that reports a property value for an index; the managed delegate must
 * stay referenced as long as native code may call it.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate int NotifyDelegate(uint index, PropertyId propertyId, ref FileInfoBuffer value);
