/*
 * Holds a 16-byte native variant with its type tag at offset 0 and every payload field overlaying
 * offset 8. ToObject turns it into a managed object.
 */
using System;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;

[StructLayout(LayoutKind.Explicit, Size = 16)]
internal struct NativeVariant
{
    [FieldOffset(0)]
    public ushort VarType;

    [FieldOffset(8)]
    public readonly ComTypes.FILETIME FileTime;

    [FieldOffset(8)]
    public readonly NativeHandlePair ObjectReference;

    [FieldOffset(8)]
    public IntPtr PointerValue;

    [FieldOffset(8)]
    public uint UIntValue;

    [FieldOffset(8)]
    public int IntValue;

    [FieldOffset(8)]
    public long LongValue;

    [FieldOffset(8)]
    public ulong ULongValue;

    public object ToObject()
    {
        if (VarType == 0)
        {
            return null;
        }
        if (VarType != 64)
        {
            // Pinning boxes a copy of this struct so the marshaller gets a fixed address, and the
            // finally block frees the handle even when conversion throws.
            GCHandle handle = GCHandle.Alloc(this, GCHandleType.Pinned);
            try
            {
                return Marshal.GetObjectForNativeVariant(handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }
        return DateTime.FromFileTime(LongValue);
    }
}
