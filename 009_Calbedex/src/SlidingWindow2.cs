/*
 * Implements a circular byte window that records output bytes, replays earlier bytes by distance,
 * and writes pending bytes to an attached stream as the window fills. Initialize sizes the buffer,
 * and Attach binds the output stream after flushing to any previous one. Prime can preload the
 * window from the tail of an input stream. PutByte and CopyMatch then append bytes and flush
 * whenever the write position reaches the end.
 */
using System.IO;

internal sealed class SlidingWindow2
{
    private byte[] buffer;
    private uint position;
    private uint windowSize;
    private uint streamPosition;
    private Stream stream;
    public uint FilledLength;

    public void Initialize(uint size)
    {
        // The buffer is reallocated only when the size changes; otherwise its old contents remain
        // while the positions reset.
        if (windowSize != size)
        {
            buffer = new byte[size];
        }
        windowSize = size;
        position = 0;
        streamPosition = 0;
    }

    public void Attach(Stream output, bool keepState)
    {
        Detach();
        stream = output;
        if (!keepState)
        {
            streamPosition = 0;
            position = 0;
            FilledLength = 0;
        }
    }

    public bool Prime(Stream input)
    {
        long length = input.Length;
        // Only the last windowSize bytes are loaded; a 10-byte input with a 4-byte window reads
        // bytes 6 to 9.
        uint remaining = length < windowSize ? (uint)length : windowSize;
        FilledLength = remaining;
        input.Position = length - remaining;
        streamPosition = position = 0;
        while (remaining > 0)
        {
            uint chunk = windowSize - position;
            if (remaining < chunk)
            {
                chunk = remaining;
            }
            int read = input.Read(buffer, (int)position, (int)chunk);
            if (read == 0)
            {
                // Returns false when the stream ends before the expected bytes arrive.
                return false;
            }
            remaining -= (uint)read;
            position += (uint)read;
            streamPosition += (uint)read;
            if (position == windowSize)
            {
                streamPosition = position = 0;
            }
        }
        return true;
    }

    public void Detach()
    {
        Flush();
        stream = null;
    }

    public void Flush()
    {
        // Bytes from streamPosition up to position are pending and not yet written.
        uint size = position - streamPosition;
        if (size == 0)
        {
            return;
        }
        stream.Write(buffer, (int)streamPosition, (int)size);
        if (position >= windowSize)
        {
            position = 0;
        }
        streamPosition = position;
    }

    public void CopyMatch(uint distance, uint length)
    {
        // Distance 0 is the most recent byte, and unsigned wrap plus windowSize brings the index
        // back into range. For example, position 1, distance 3 and window 8 give index 5.
        uint source = position - distance - 1;
        if (source >= windowSize)
        {
            source += windowSize;
        }
        // Copying byte by byte lets a match overlap its own output, so distance 0 with length 4
        // repeats the last byte four times.
        for (; length > 0; length--)
        {
            if (source >= windowSize)
            {
                source = 0;
            }
            buffer[position++] = buffer[source++];
            if (position >= windowSize)
            {
                Flush();
            }
        }
    }

    public void PutByte(byte value)
    {
        buffer[position++] = value;
        if (position >= windowSize)
        {
            Flush();
        }
    }

    public byte GetByteAt(uint distance)
    {
        uint index = position - distance - 1;
        if (index >= windowSize)
        {
            index += windowSize;
        }
        return buffer[index];
    }
}
