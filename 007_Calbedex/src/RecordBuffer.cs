using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Represents records held in a memory stream.
/// </summary>
[StructLayout(LayoutKind.Explicit, Pack = 2)]
internal sealed class RecordBuffer
{
    /// <summary>
    /// With explicit layout, data and adeBuffer share offset 0 and so occupy the same field slot.
    /// </summary>
    [FieldOffset(0)] private byte[] data;

    [FieldOffset(0)] private ADE.ADEntity[] adeBuffer;

    [FieldOffset(8)] private readonly int start;

    [FieldOffset(12)] public readonly int Count;

    /// <summary>
    /// Initializes a new instance of the <see cref="RecordBuffer"/> class.
    /// </summary>
    /// <param name="memoryStream">The memory stream.</param>
    public RecordBuffer(in MemoryStream memoryStream)
    {
        adeBuffer = null;
        data = memoryStream?.GetBuffer() ?? new byte[0];
        // Count uses the stream's Length, not the buffer capacity, and trailing bytes short of a
        // whole record are dropped. For example, a length of 100 with a 24-byte record gives 4.
        Count = (int) ((memoryStream?.Length ?? 0) / Marshal.SizeOf<ADE.ADEntity>());
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RecordBuffer"/> class.
    /// </summary>
    /// <param name="memory">The memory.</param>
    /// <param name="offset">The offset.</param>
    /// <param name="length">The length.</param>
    public RecordBuffer(in MemoryStream memory, int offset, int length)
    {
        adeBuffer = null;
        data = memory?.GetBuffer() ?? new byte[0];
        // The offset and length are in bytes and are converted to whole records, with any
        // remainder truncated. For example, offset 50 with 24-byte records gives start 2.
        start = offset / Marshal.SizeOf<ADE.ADEntity>();
        Count = length / Marshal.SizeOf<ADE.ADEntity>();
    }

    /// <summary>
    /// Gets the <see cref="ADE.ADEntity">entity</see> at the specified index.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <exception cref="IndexOutOfRangeException"></exception>
    public ADE.ADEntity this[int index]
    {
        get
        {
            // The index is checked against Count only; start is added afterwards to reach the
            // underlying position.
            if ((index >= Count) || (index < 0))
                throw new IndexOutOfRangeException(string.Format(StringResolver.ResolveString(1081540428), index,
                    Count - 1));
            var buffer = adeBuffer;
            return buffer[start + index];
        }
    }

    /// <summary>
    /// Gets the <see cref="ADE.ADEntity">entity</see> at the specified index.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <exception cref="IndexOutOfRangeException"></exception>
    public ADE.ADEntity this[uint index]
    {
        get
        {
            // An unsigned index cannot be negative, so only the upper bound is checked, and the
            // cast to int stays in range because Count is an int.
            if (index >= Count)
                throw new IndexOutOfRangeException(string.Format(StringResolver.ResolveString(1081540428), index,
                    Count - 1));
            return this[(int) index];
        }
    }
}
