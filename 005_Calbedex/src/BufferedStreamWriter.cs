using System.IO;

/// <summary>
/// Buffered data output stream
/// </summary>
internal sealed class BufferedStreamWriter
{
    /// <summary>
    /// count is the number of bytes waiting in buffer; written is the total position offset.
    /// </summary>
    private byte[] buffer;
    private uint count;
    private uint capacity;
    private Stream stream;
    private ulong written;

    /// <summary>
    /// Initializes the writer with a byte buffer of the given size.
    /// </summary>
    /// <param name="byteBufferSize">The size of the byte buffer to use</param>
    public BufferedStreamWriter(uint byteBufferSize)
    {
        this.buffer = new byte[byteBufferSize];
        this.capacity = byteBufferSize;
    }

    /// <summary>
    /// Sets the output stream to use with this buffer
    /// </summary>
    /// <param name="outputStream">The output stream to use</param>
    public void SetStream(Stream outputStream)
    {
        this.stream = outputStream;
    }

    /// <summary>
    /// Flushes the output stream
    /// </summary>
    public void Flush()
    {
        this.stream.Flush();
    }

    /// <summary>
    /// Closes the output stream
    /// </summary>
    public void Close()
    {
        this.stream.Close();
    }

    /// <summary>
    /// Detaches the output stream from this buffer
    /// </summary>
    public void DetachStream()
    {
        this.stream = null;
    }

    /// <summary>
    /// Resets the internal buffer
    /// </summary>
    public void Reset()
    {
        this.written = 0UL;
        this.count = 0U;
    }

    /// <summary>
    /// Inserts a new byte into this buffer
    /// </summary>
    /// <param name="value">The byte to insert</param>
    public void WriteByte(byte value)
    {
        byte[] numArray = this.buffer;
        uint num = this.count;
        this.count = num + 1U;
        int index = (int)num;
        numArray[index] = value;
        // When the buffer fills it is written out at once, so count never reaches capacity between
        // calls.
        if (this.count < this.capacity)
            return;
        this.FlushBuffer();
    }

    /// <summary>
    /// Writes the buffered bytes to the output stream
    /// </summary>
    public void FlushBuffer()
    {
        if (this.count == 0U)
            return;
        // FlushBuffer adds the flushed bytes to written, so GetPosition stays the total offset.
        this.stream.Write(this.buffer, 0, (int)this.count);
        this.written += this.count;
        this.count = 0U;
    }

    /// <summary>
    /// Gets the current write position
    /// </summary>
    public ulong GetPosition()
    {
        // Position is written plus the pending bytes; after Reset it restarts at zero.
        return this.written + this.count;
    }
}
