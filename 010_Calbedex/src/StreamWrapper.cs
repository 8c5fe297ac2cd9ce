/*
 * Wraps a stream for block reading: ReadBytes fills the buffer from index 0 and returns the number
 * of bytes actually read. Dispose releases the stream and then clears the reference.
 */
using System;

internal sealed class StreamWrapper : SeekableStream, IDisposable, IStreamReader, IBlockStream
{
    public StreamWrapper(System.IO.Stream stream) : base(stream)
    {
    }

    public void Dispose()
    {
        if (baseStream != null)
            baseStream.Dispose();
        baseStream = null;
    }

    public uint ReadBytes(byte[] buffer, uint count)
    {
        return (uint)baseStream.Read(buffer, 0, (int)count);
    }
}
