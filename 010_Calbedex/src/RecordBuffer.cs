/*
 * Reads the bytes of a MemoryStream as an array of ItemRecord values by overlaying a byte array
 * and a record array at the same offset. Index and Count are record counts, found by dividing byte
 * lengths by the marshalled record size.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 2)]
internal sealed class RecordBuffer
{
    [FieldOffset(0)] private readonly byte[] rbData;
    [FieldOffset(0)] private readonly ItemRecord[] vData;

    [FieldOffset(8)]
    private readonly int Index;

    [FieldOffset(12)] public readonly int Count;

    public RecordBuffer(in MemoryStream dmsData)
    {
        vData = null;
        rbData = dmsData?.GetBuffer() ?? Array.Empty<byte>();
        // A null stream gives an empty buffer with Count 0. With a 16-byte record and a Length of
        // 100, Count is 6 and the trailing 4 bytes are ignored.
        Count = (int)((dmsData?.Length ?? 0) / Marshal.SizeOf<ItemRecord>());
    }

    public RecordBuffer(in MemoryStream dmsData, int index, int count)
    {
        vData = null;
        rbData = dmsData?.GetBuffer() ?? Array.Empty<byte>();
        // The byte offset and length are turned into whole records, and any remainder is
        // truncated.
        Index = index / Marshal.SizeOf<ItemRecord>();
        Count = count / Marshal.SizeOf<ItemRecord>();
    }

    public ItemRecord this[int i]
    {
        get
        {
            // Bounds are checked against this window's Count, not against the whole buffer.
            if (i >= Count || i < 0)
                throw new IndexOutOfRangeException(
                    string.Format(StringResolver.ResolveString(194201628), i, Count - 1));
            return vData[Index + i];
        }
    }

    public ItemRecord this[uint i]
    {
        get
        {
            var index = i;
            if (index >= Count)
                throw new IndexOutOfRangeException(
                    string.Format(StringResolver.ResolveString(194201628), i, Count - 1));
            // A uint above int.MaxValue is already at least Count and is rejected, so the cast
            // cannot wrap.
            return this[(int)i];
        }
    }
}
