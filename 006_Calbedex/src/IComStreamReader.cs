/*
 * Native stream reader; because Read lacks PreserveSig, its uint result is the native out value
 * and any failure becomes an exception.
 */
using System.Runtime.InteropServices;

[ComImport]
[Guid("23170F69-40C1-278A-0000-000300010000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
internal interface IComStreamReader
{
    /// <summary>
    /// The marshaler copies size bytes back into the caller's data array after the call.
    /// </summary>
    uint Read([Out] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] data, uint size);
}
