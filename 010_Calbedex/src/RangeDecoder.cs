using System.IO;

/// <summary>
/// Range decoder for LZMA-compressed data.
/// </summary>
internal sealed class RangeDecoder
{
    /// <summary>
    /// Holds the current range.
    /// </summary>
    public uint range;

    /// <summary>
    /// Holds the current code value.
    /// </summary>
    public uint code;

    /// <summary>
    /// The input stream from which bytes are read.
    /// </summary>
    public Stream stream;

    /// <summary>
    /// Sets the input stream, resets the range to its maximum and reads the first five bytes into the code.
    /// </summary>
    /// <param name="stream">The stream to read compressed bytes from.</param>
    public void Init(Stream stream)
    {
        // The first byte read is normally zero and shifts out of the 32-bit code after five bytes,
        // leaving the last four.
        range = 0xFFFFFFFF;
        code = 0;
        this.stream = stream;
        for (int i = 0; i < 5; i++)
        {
            // ReadByte returns -1 at end of stream; casting it to byte gives 0xFF, so running past
            // the end goes unreported.
            code = (code << 8) | (byte)this.stream.ReadByte();
        }
    }

    /// <summary>
    /// Releases the stream reference.
    /// </summary>
    public void ReleaseStream()
    {
        stream = null;
    }

    /// <summary>
    /// Closes the input stream.
    /// </summary>
    public void CloseStream()
    {
        stream.Close();
    }

    /// <summary>
    /// Reads bytes until the range is at least 1 << 24.
    /// </summary>
    public void Normalize()
    {
        // Keeping range at or above 2^24 keeps the division and multiplication that follow precise
        // enough.
        for (; range < (1 << 24); range <<= 8)
        {
            code = (code << 8) | (byte)stream.ReadByte();
        }
    }

    /// <summary>
    /// Reads one byte if the range is below 1 << 24.
    /// </summary>
    public void NormalizeOnce()
    {
        if (range < (1 << 24))
        {
            code = (code << 8) | (byte)stream.ReadByte();
            range <<= 8;
        }
    }

    /// <summary>
    /// Divides the range by the total and returns the current threshold.
    /// </summary>
    /// <param name="total">The total frequency.</param>
    /// <returns>The code divided by the new range.</returns>
    public uint GetThreshold(uint total)
    {
        // Callers must pass the same total to Update after this, because Update relies on the
        // divided range.
        range /= total;
        return code / range;
    }

    /// <summary>
    /// Narrows the range to the given symbol and normalizes.
    /// </summary>
    /// <param name="start">Start of the symbol's interval.</param>
    /// <param name="size">Size of the symbol's interval.</param>
    /// <param name="total">The total frequency.</param>
    public void Update(uint start, uint size, uint total)
    {
        // Update does not use total; it depends on GetThreshold having already divided the range.
        code -= start * range;
        range *= size;
        Normalize();
    }

    /// <summary>
    /// Decodes a number of bits with fixed, equal probabilities.
    /// </summary>
    /// <param name="numTotalBits">The total number of bits to decode.</param>
    /// <returns>The decoded value.</returns>
    public uint DecodeDirectBits(int numTotalBits)
    {
        uint range = this.range;
        uint code = this.code;
        uint result = 0;
        for (int i = numTotalBits; i > 0; i--)
        {
            range >>= 1;
            // t is 1 when code < range, because the subtraction wraps and sets the top bit; this
            // avoids a branch.
            uint t = ((code - range) >> 31);
            // Subtract range only when the bit is 1, where t - 1 is all ones.
            code -= range & (t - 1);
            result = (result << 1) | (1 - t);

            if (range < (1 << 24))
            {
                code = ((code << 8) | (byte)stream.ReadByte());
                range <<= 8;
            }
        }
        this.range = range;
        this.code = code;
        return result;
    }

    /// <summary>
    /// Decodes a single bit with the given probability.
    /// </summary>
    /// <param name="unknownBits">The probability of a zero bit, scaled by 2^numTotalBits.</param>
    /// <param name="numTotalBits">The number of bits of the probability scale.</param>
    /// <returns>The decoded bit.</returns>
    public uint DecodeBit(uint unknownBits, int numTotalBits)
    {
        uint newBound;
        // For example, with 11-bit probabilities and unknownBits 1024, the bound is half the
        // range, so both bits are equally likely.
        newBound = (range >> numTotalBits) * unknownBits;
        uint result;
        if (code < newBound)
        {
            result = 0;
            range = newBound;
        }
        else
        {
            result = 1;
            code -= newBound;
            range -= newBound;
        }
        Normalize();
        return result;
    }
}
