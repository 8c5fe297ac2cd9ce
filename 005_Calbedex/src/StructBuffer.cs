using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// A view of a byte buffer as an array of vertex records.
/// </summary>
[StructLayout(LayoutKind.Explicit, Pack = 2)]
internal sealed class StructBuffer
{
    /// <summary>
    /// The byte array and the record array share offset 0, so the same buffer is read as records
    /// without copying.
    /// </summary>
    [FieldOffset(0)]
    private byte[] bytes;

    [FieldOffset(0)]
    private TriangleHelpers.VertexRecord[] records;

    [FieldOffset(8)]
    private readonly int offset;

    [FieldOffset(12)]
    public readonly int count;

    public StructBuffer([In] [AttributeTag] ref MemoryStream data)
    {
        this.records = null;

        this.bytes = data?.GetBuffer() ?? new byte[0];
        // Count is the whole records that fit in the stream length; trailing bytes past the last
        // full record are ignored.
        this.count = data == null ? 0 : (int)(data.Length / Marshal.SizeOf<TriangleHelpers.VertexRecord>());
    }

    public StructBuffer([In] [AttributeTag] ref MemoryStream data, int startByte, int byteCount)
    {
        this.records = null;

        this.bytes = data?.GetBuffer() ?? new byte[0];
        // Start and length are converted to record units by truncating division, so a start that
        // is not on a record boundary rounds down.
        this.offset = startByte / Marshal.SizeOf<TriangleHelpers.VertexRecord>();
        this.count = byteCount / Marshal.SizeOf<TriangleHelpers.VertexRecord>();
    }

    public TriangleHelpers.VertexRecord this[int index]
    {
        get
        {
            // Bound the access to make sure the index is correct at access.
            if (index >= this.count
                || index < 0)
            {
                throw new IndexOutOfRangeException(
                    string.Format(ResourceStringCache.GetString(-1250889460), index, this.count - 1));
            }

            return this.records[this.offset + index];
        }
    }

    public TriangleHelpers.VertexRecord this[uint index]
    {
        get
        {
            // Bound the access to make sure the index is correct at access.
            if (index >= this.count)
            {
                throw new IndexOutOfRangeException(
                    string.Format(ResourceStringCache.GetString(-1250889460), index, this.count - 1));
            }

            return this[(int)index];
        }
    }
}
