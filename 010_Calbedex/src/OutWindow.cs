using System.IO;

/// <summary>
/// The LZMA decoder's output window (written for this project from CryptoHeader, its caller): a
/// ring buffer of the last decoded bytes that matches copy from, written out to the stream as it
/// fills. Train preloads it with the tail of a stream for solid decoding.
/// </summary>
internal sealed class OutWindow
{
    private byte[] buffer;
    private uint position;
    private uint windowSize;
    private uint streamPosition;
    private Stream stream;

    public uint TrainSize;

    public void Create(uint size)
    {
        if (windowSize != size)
            buffer = new byte[size];
        windowSize = size;
        position = 0;
        streamPosition = 0;
    }

    public void Init(Stream output, bool solid)
    {
        ReleaseStream();
        stream = output;
        if (!solid)
        {
            streamPosition = 0;
            position = 0;
            TrainSize = 0;
        }
    }

    public bool Train(Stream source)
    {
        long length = source.Length;
        uint size = length < windowSize ? (uint)length : windowSize;
        TrainSize = size;
        source.Position = length - size;
        streamPosition = position = 0;
        while (size > 0)
        {
            uint chunk = windowSize - position;
            if (size < chunk)
                chunk = size;
            int read = source.Read(buffer, (int)position, (int)chunk);
            if (read == 0)
                return false;
            size -= (uint)read;
            position += (uint)read;
            streamPosition += (uint)read;
            if (position == windowSize)
                streamPosition = position = 0;
        }
        return true;
    }

    public void ReleaseStream()
    {
        Flush();
        stream = null;
    }

    public void Flush()
    {
        uint size = position - streamPosition;
        if (size == 0)
            return;
        stream.Write(buffer, (int)streamPosition, (int)size);
        if (position >= windowSize)
            position = 0;
        streamPosition = position;
    }

    /// <summary>Copies length bytes from distance + 1 bytes back.</summary>
    public void CopyBlock(uint distance, uint length)
    {
        uint from = position - distance - 1;
        if (from >= windowSize)
            from += windowSize;
        for (; length > 0; length--)
        {
            if (from >= windowSize)
                from = 0;
            buffer[position++] = buffer[from++];
            if (position >= windowSize)
                Flush();
        }
    }

    public void PutByte(byte value)
    {
        buffer[position++] = value;
        if (position >= windowSize)
            Flush();
    }

    public byte GetByte(uint distance)
    {
        uint at = position - distance - 1;
        if (at >= windowSize)
            at += windowSize;
        return buffer[at];
    }
}
