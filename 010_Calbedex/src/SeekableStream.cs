/*
 * Adapts a stream to a seek call that takes a numeric origin and writes the resulting position
 * through an optional unmanaged pointer.
 */
using System;
using System.Runtime.InteropServices;

internal class SeekableStream
{
	protected System.IO.Stream baseStream;

	protected SeekableStream(System.IO.Stream stream)
	{
		this.baseStream = stream;
	}

	public virtual void Seek(long offset, uint fromInt, IntPtr pNewPos)
	{
		long value = (uint)baseStream.Seek(offset, (System.IO.SeekOrigin)fromInt);
		if (pNewPos != IntPtr.Zero)
		{
			Marshal.WriteInt64(pNewPos, value);
		}
	}
}
