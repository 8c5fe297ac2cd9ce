/*
 * Adapts a stream for a native writer. Read copies count bytes from pBytes into Stream and reports
 * count through the optional pointer, Seek sets the stream length, and both return 0.
 */
using System;
using System.Runtime.InteropServices;

internal sealed class StreamSink : StreamBase, IComStreamWriter, INativeBuffer
{
    public int Seek (long length)
    {
        this.Stream.SetLength (length);
        return 0;
    }

    public int Read(byte[] pBytes, uint count, IntPtr bytesWrittenPtr)
    {
        GC.Collect(0);
        
        this.Stream.Write(pBytes, 0, (int)count);

        if (bytesWrittenPtr != IntPtr.Zero)
        {
            Marshal.WriteInt32(bytesWrittenPtr, (int)count);
        }                
        return 0;
    }        
}
