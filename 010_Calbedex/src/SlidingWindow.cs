/// <summary>
/// A sliding window over the data of a stream.
/// Keeps a part of the data already passed so that repeated byte sequences can be found.
/// </summary>
internal class SlidingWindow
{
    public byte[] Buffer = null;

    /// <summary>
    /// The underlying stream to read data from.
    /// </summary>
    private System.IO.Stream stream = null;

    /// <summary>
    /// The position up to which the window may advance before more data is read.
    /// </summary>
    private uint positionLimit;
    private bool endOfStream;

    /// <summary>
    /// The last position in the buffer before the data must be moved to the front.
    /// </summary>
    private uint lastSafePosition;

    public uint StartOffset;
    public uint BufferLength;
    public uint CurrentIndex;

    /// <summary>
    /// How much data to keep before and after the current position.
    /// </summary>
    private uint reserveBefore, reserveAfter;

    public uint FilledLength;

    /// <summary>
    /// Move the data still needed to the front of the buffer.
    /// </summary>
    public void MoveBlock()
    {
        // Keeps reserveBefore bytes behind the current position, plus one more when possible, so
        // earlier data stays available for matching.
        uint offset = StartOffset + CurrentIndex - reserveBefore;
        if (offset > 0)
            offset--;

        uint count = StartOffset + FilledLength - offset;
        // Copies forward one byte at a time, which is correct for overlapping ranges because the
        // source is always ahead of the destination.
        for (uint i = 0; i < count; i++)
        {
            Buffer[i] = Buffer[offset + i];
        }
        StartOffset -= offset;
    }

    /// <summary>
    /// Read data from the stream until the buffer is full or the stream has ended.
    /// </summary>
    public virtual void ReadBlock()
    {
        if (endOfStream)
            return;

        while (true)
        {
            // Free space is what lies after the filled data; zero means the buffer is full and
            // reading stops.
            int spaceLeft = (int) (BufferLength - StartOffset - FilledLength);

            if (spaceLeft == 0)
                return; // buffer is full.

            int numRead = stream.Read(Buffer, (int) (StartOffset + FilledLength), spaceLeft);
            if (numRead == 0)
            {
                // End of stream
                positionLimit = FilledLength;
                // At end of stream the limit is capped so the position never runs past
                // lastSafePosition.
                if (StartOffset + positionLimit > lastSafePosition) positionLimit = lastSafePosition - StartOffset;

                endOfStream = true;
                return;
            }
            FilledLength += (uint) numRead;
            // The limit advances only once reserveAfter bytes are available past the current
            // index.
            if (FilledLength >= CurrentIndex + reserveAfter) positionLimit = FilledLength - reserveAfter;
        }
    }

    private void artificialDispose()
    {
        Buffer = null;
    }

    /// <summary>
    /// Set up the window. Separated from the constructor so that the class can be initialized once and reused.
    /// </summary>
    /// <param name="sizeBefore">The amount of data to keep before the current position.</param>
    /// <param name="sizeAfter">The amount of data to keep after the current position.</param>
    /// <param name="extraSize">Extra space to allocate in the buffer.</param>
    public void Create(uint sizeBefore, uint sizeAfter, uint extraSize)
    {
        reserveBefore = sizeBefore;
        reserveAfter = sizeAfter;
        uint requiredBufferSize = sizeBefore + sizeAfter + extraSize;

        // The buffer is reallocated only when its size changes, so reuse with the same sizes keeps
        // the old array.
        if (Buffer == null || BufferLength != requiredBufferSize)
        {
            artificialDispose();
            BufferLength = requiredBufferSize;
            Buffer = new byte[BufferLength];
        }

        // Beyond this position there is not room for reserveAfter bytes, so the data must be moved
        // first.
        lastSafePosition = BufferLength - sizeAfter;
    }

    /// <summary>
    /// Change the underlying data stream.
    /// </summary>
    /// <param name="s">The new data stream for the window.</param>
    public void SetStream(System.IO.Stream s)
    {
        stream = s;
    }

    /// <summary>
    /// Release the data stream.
    /// </summary>
    public void ReleaseStream()
    {
        stream = null;
    }

    /// <summary>
    /// Reset the window and read the first data.
    /// </summary>
    public void Init()
    {
        StartOffset = 0;
        CurrentIndex = 0;
        FilledLength = 0;
        endOfStream = false;

        // Reads before any MoveNext so the first bytes are available right away.
        ReadBlock();
    }

    /// <summary>
    /// Advance the window by one byte.
    /// </summary>
    public void MoveNext()
    {
        CurrentIndex++;

        if (CurrentIndex > positionLimit)
        {
            // Data is moved only when the index nears the end of the buffer; otherwise a plain
            // read suffices.
            if (StartOffset + CurrentIndex > lastSafePosition)
            {
                MoveBlock();
            }

            ReadBlock();
        }
    }

    /// <summary>
    /// Get a byte relative to the current position.
    /// Does not advance the window.
    /// </summary>
    /// <param name="index">The index to read.</param>
    /// <returns>The byte at that index.</returns>
    public byte GetByte(int index)
    {
        // No bounds check; the index must stay within the filled data around the current position.
        return Buffer[StartOffset + CurrentIndex + index];
    }

    /// <summary>
    /// Count how many bytes match the bytes at the given distance before them.
    /// </summary>
    /// <param name="index">An offset from the current position.</param>
    /// <param name="distance">The distance to the earlier bytes, less one.</param>
    /// <param name="limit">How many bytes to test from the offset.</param>
    /// <returns>How many bytes actually did match.</returns>
    public uint GetMatchLength(int index, uint distance, uint limit)
    {
        // At end of stream the limit is cut to the bytes actually filled so the comparison does
        // not read stale buffer data.
        if (endOfStream && CurrentIndex + index + limit > FilledLength)
        {
            limit = FilledLength - (uint) (CurrentIndex + index);
        }

        // The distance is stored less one, so 0 compares with the byte just before.
        distance++;
        uint start = StartOffset + CurrentIndex + (uint) index;

        uint numMatch;
        for (numMatch = 0; numMatch < limit && Buffer[start + numMatch] == Buffer[start + numMatch - distance]; numMatch++)
        {
        }

        return numMatch;
    }

    /// <summary>
    /// Gets how many bytes remain unread.
    /// </summary>
    /// <returns>How many bytes remain unread.</returns>
    public uint GetAvailableBytes()
    {
        // Unsigned result; CurrentIndex must not exceed FilledLength.
        return FilledLength - CurrentIndex;
    }

    /// <summary>
    /// Subtract the given amount from the window positions.
    /// </summary>
    /// <param name="amountToRemove">How much to subtract.</param>
    public void ReduceOffsets(int amountToRemove)
    {
        // StartOffset grows while the other positions shrink by the same amount, so absolute
        // buffer positions stay the same.
        StartOffset += (uint) amountToRemove;
        positionLimit -= (uint) amountToRemove;
        CurrentIndex -= (uint) amountToRemove;
        FilledLength -= (uint) amountToRemove;
    }
}
