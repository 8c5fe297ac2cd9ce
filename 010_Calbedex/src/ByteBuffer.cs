using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Buffered forward-only reader over a stream, keeping the absolute position across refills.
/// </summary>
internal sealed class ByteBuffer
{
  private byte[] buffer;

  private uint readPosition;

  private uint dataLength;

  private uint bufferSize;

  private System.IO.Stream stream;

  private bool endOfStream;

  private ulong streamOffset;

  public ByteBuffer(uint size)
  {
    buffer = new byte[size];
    bufferSize = size;
  }

  public void Attach(System.IO.Stream source)
  {
    stream = source;
    streamOffset = 0uL;
    dataLength = 0u;
    readPosition = 0u;
    endOfStream = false;
  }

  public bool FillBuffer()
  {
    if (endOfStream)
    {
      return false;
    }
    // The consumed count is added before refilling, so streamOffset plus readPosition stays the
    // absolute position. This relies on the whole buffer being used up first, which the read
    // methods ensure by refilling only once readPosition reaches dataLength.
    streamOffset += readPosition;
    int num = stream.Read(buffer, 0, (int)bufferSize);
    readPosition = 0u;
    dataLength = (uint)num;
    // A read of zero bytes marks the end for good; later calls return false without touching the
    // stream again.
    endOfStream = num == 0;
    return !endOfStream;
  }

  public void Detach()
  {
    stream = null;
  }

  /// <summary>
  /// The byte parameter is passed by value, so the value read never reaches the caller; only the
  /// bool result and the advanced position are seen.
  /// </summary>
  public bool TryReadByte(byte value)
  {
    if (readPosition >= dataLength && !FillBuffer())
    {
      return false;
    }
    value = buffer[readPosition++];
    return true;
  }

  public byte ReadByte()
  {
    if (readPosition >= dataLength && !FillBuffer())
    {
      // At end of stream this returns 255, which cannot be told apart from a real 0xFF byte;
      // GetPosition does not advance in that case.
      return byte.MaxValue;
    }
    return buffer[readPosition++];
  }

  public ulong GetPosition()
  {
    return streamOffset + readPosition;
  }
}
