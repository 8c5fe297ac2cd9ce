/*
 * Keeps a byte window over a stream. Buffer holds the data read, Position marks the window start
 * in Buffer, Cursor is the current offset from Position, and Filled counts the bytes read past
 * Position. Configure must run before Reset, because it allocates Buffer and sets the limits.
 * SetStream must come before Reset or Advance read the stream. Once Advance moves the cursor past
 * positionLimit, kept data slides to the front of Buffer and the buffer is refilled.
 */
using System.IO;

/// <summary>
/// Byte window over a stream that keeps a number of bytes before and after the current position
/// </summary>
internal class SlidingWindow
{
    public byte[] Buffer;

    private Stream stream;

    private uint positionLimit;

    private bool streamEnded;

    private uint lastSafePosition;

    public uint Position;

    public uint Capacity;

    public uint Cursor;

    private uint keepSizeBefore;

    private uint keepSizeAfter;

    public uint Filled;

    public void ShiftWindow()
    {
        // When offset is positive, Position + Cursor afterwards equals keepSizeBefore + 1 in
        // wrapping uint arithmetic, which every index uses as a sum.
        uint offset = Position + Cursor - keepSizeBefore;
        if (offset > 0)
        {
            offset--;
        }

        uint count = Position + Filled - offset;
        for (uint index = 0; index < count; index++)
        {
            Buffer[index] = Buffer[offset + index];
        }

        Position -= offset;
    }

    public virtual void FillBuffer()
    {
        if (streamEnded)
        {
            return;
        }

        while (true)
        {
            int size = (int)Capacity - (int)Position - (int)Filled;
            if (size == 0)
            {
                return;
            }

            int read = stream.Read(Buffer, (int)(Position + Filled), size);
            if (read == 0)
            {
                // At end of stream the limit becomes the data end, capped so the cursor never
                // passes lastSafePosition. Later calls return at once until Reset.
                positionLimit = Filled;
                if (Position + positionLimit > lastSafePosition)
                {
                    positionLimit = lastSafePosition - Position;
                }

                streamEnded = true;
                return;
            }

            Filled += (uint)read;
            if (Filled >= Cursor + keepSizeAfter)
            {
                // Keeps the cursor keepSizeAfter bytes behind the data end: 100 filled bytes with
                // 20 kept after give a limit of 80.
                positionLimit = Filled - keepSizeAfter;
            }
        }
    }

    private void FreeBuffer()
    {
        Buffer = null;
    }

    public void Configure(uint sizeBefore, uint sizeAfter, uint reserve)
    {
        keepSizeBefore = sizeBefore;
        keepSizeAfter = sizeAfter;
        // With 10 before, 20 after and 70 reserve, the capacity is 100 and lastSafePosition is 80.
        // A new size discards the old buffer, so Reset must follow.
        uint size = sizeBefore + sizeAfter + reserve;
        if (Buffer == null || Capacity != size)
        {
            FreeBuffer();
            Capacity = size;
            Buffer = new byte[Capacity];
        }

        lastSafePosition = Capacity - sizeAfter;
    }

    public void SetStream(Stream source)
    {
        stream = source;
    }

    public void ReleaseStream()
    {
        stream = null;
    }

    public void Reset()
    {
        Position = 0;
        Cursor = 0;
        Filled = 0;
        streamEnded = false;
        FillBuffer();
    }

    public void Advance()
    {
        Cursor++;
        if (Cursor > positionLimit)
        {
            if (Position + Cursor > lastSafePosition)
            {
                ShiftWindow();
            }

            FillBuffer();
        }
    }

    public byte PeekByte(int index)
    {
        return Buffer[Position + Cursor + index];
    }

    public uint CountMatchingBytes(int index, uint distance, uint limit)
    {
        if (streamEnded && Cursor + index + limit > Filled)
        {
            limit = Filled - (uint)(Cursor + index);
        }

        // The distance argument is one less than the gap, so 0 compares each byte with the one
        // just before it.
        distance++;
        uint start = Position + Cursor + (uint)index;
        uint count = 0;
        for (; count < limit && Buffer[start + count] == Buffer[start + count - distance]; count++)
        {
        }

        return count;
    }

    public uint AvailableBytes()
    {
        return Filled - Cursor;
    }

    public void RebaseOffsets(int amount)
    {
        Position += (uint)amount;
        positionLimit -= (uint)amount;
        Cursor -= (uint)amount;
        Filled -= (uint)amount;
    }
}
