/*
 * Reads a memory stream's buffer as 16-bit values. The byte and short array fields share offset 0,
 * so the buffer stored as bytes is indexed through shorts, starting at offset and bounded by
 * Count.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 2)]
internal sealed class ShortBufferView
{
	[FieldOffset(0)]
	private byte[] bytes;

	[FieldOffset(0)]
	private short[] shorts;

	[FieldOffset(8)]
	private readonly int offset;

	[FieldOffset(12)]
	public readonly int Count;

	public ShortBufferView([In] [MarshalHint] ref MemoryStream stream)
	{
		// shorts is cleared before bytes is set: both fields share storage, so the later write
		// wins.
		shorts = null;
		bytes  = stream?.GetBuffer() ?? new byte[0];
		// Halves the stream length and drops an odd byte: 7 bytes give 3 values, and a null stream
		// gives 0.
		Count  = (int)((stream?.Length ?? 0L) / 2L);
	}

	public ShortBufferView([In] [MarshalHint] ref MemoryStream stream, int byteOffset, int byteCount)
	{
		shorts = null;
		bytes  = stream?.GetBuffer() ?? new byte[0];
		// The byte offset and count are halved: offset 5 and count 9 start at value 2 and allow 4
		// values.
		offset = byteOffset / 2;
		Count  = byteCount / 2;
	}

	public short this[int index]
	{
		get
		{
			if (index >= Count || index < 0)
				throw new IndexOutOfRangeException(string.Format(StringResolver.ResolveString(194202508), index, Count - 1));
			return shorts[offset + index];
		}
	}

	public short this[uint index]
	{
		get
		{
			// In range, it reuses the int indexer; otherwise it throws the same message.
			if (index < Count)
				return this[(int)index];
			throw new IndexOutOfRangeException(string.Format(StringResolver.ResolveString(194202508), index, Count - 1));
		}
	}
}
