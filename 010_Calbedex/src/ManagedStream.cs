/*
 * Adapts a .NET Stream to native blob and stream interfaces whose methods return 0. Writes go to
 * the wrapped stream and report their byte count through an optional pointer.
 */
using System;
using System.Runtime.InteropServices;

internal sealed class ManagedStream : SeekableStream, INativeBlob, INativeStream, IDisposable
{
    public ManagedStream(System.IO.Stream stream) : base(stream)
    {
    }

    public void Dispose()
    {
        baseStream.Dispose();
    }

    public int SetSize(long newSize)
    {
        baseStream.SetLength(newSize);
        return 0;
    }

    public int Write(byte[] buffer, uint count, IntPtr processedSize)
    {
        GC.Collect(0);
        baseStream.Write(buffer, 0, (int)count);
        // A zero pointer means the caller wants no count back.
        if (processedSize != IntPtr.Zero)
        {
            Marshal.WriteInt32(processedSize, (int)count);
        }
        return 0;
    }
}
