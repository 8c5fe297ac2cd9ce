/*
 * Views a MemoryStream's underlying byte buffer as an array of Record values, optionally limited
 * to a byte range, with bounds-checked indexers. The explicit layout puts the byte array and
 * Record array references at the same offset, so indexing the Record array reads those same bytes.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 2)]
internal sealed class RecordBuffer
{

    [FieldOffset(0)]
    byte[] __underlyingByteArray;
    [FieldOffset(0)]
    Record[] __underlyingRecordArray;

    [FieldOffset(8)]
    readonly int __beginIndex;

    [FieldOffset(12)]
    public readonly int Count;

    public RecordBuffer (in MemoryStream memoryStream)
    {
        // Both references share offset 0, so this null store must come before the byte array
        // store; the other order would clear the buffer.
        __underlyingRecordArray = null;
        __underlyingByteArray = memoryStream?.GetBuffer () ?? new byte[0];
        // Trailing bytes that don't fill a whole Record are dropped: 100 bytes with an 8-byte
        // Record give 12 records.
        Count = (int)((memoryStream?.Length ?? 0) / Marshal.SizeOf<Record> ());
    }

    public RecordBuffer (in MemoryStream memoryStream, int byteStartIndex, int byteLength)
    {
        __underlyingRecordArray = null;
        __underlyingByteArray = memoryStream?.GetBuffer () ?? new byte[0];
        // Integer division floors the start, so byte 10 with 8-byte records starts at record 1.
        __beginIndex = byteStartIndex / Marshal.SizeOf<Record> ();
        // Count comes from the byte length of the range, so indexing stops at begin plus Count.
        Count = byteLength / Marshal.SizeOf<Record> ();

    }

    public Record this[int index]
    {
        get
        {
            if (index >= this.Count)
            {
                throw new IndexOutOfRangeException (string.Format(StringTable.Get(319394038), index, (Count - 1)));
            }

            if (index < 0)
            {
                throw new IndexOutOfRangeException (string.Format(StringTable.Get(319394038), index, (Count - 1)));
            }

            return __underlyingRecordArray[(__beginIndex + index)];
        }
    }

    public Record this[uint index]
    {
        get
        {
            if (index >= this.Count)
            {
                throw new IndexOutOfRangeException (string.Format(StringTable.Get(319394038), index, (Count - 1)));
            }

            return this [(int)index];
        }
    }
}
