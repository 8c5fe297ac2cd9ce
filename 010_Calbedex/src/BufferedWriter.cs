/*
 * Gathers bytes in a fixed-size array and writes them to the attached Stream in blocks, keeping a
 * running count of bytes produced. SetStream must come before the buffer first fills or is
 * flushed.
 */
using System.IO;

internal sealed class BufferedWriter
{
	private byte[] buffer;

	private uint position;

	private uint capacity;

	private Stream stream;

	private ulong processedSize;

	public BufferedWriter(uint bufferSize)
	{
		buffer = new byte[bufferSize];
		capacity = bufferSize;
	}

	public void SetStream(Stream target)
	{
		stream = target;
	}

	public void Flush()
	{
		stream.Flush();
	}

	public void Close()
	{
		stream.Close();
	}

	public void DetachStream()
	{
		stream = null;
	}

	public void Reset()
	{
		processedSize = 0uL;
		position = 0u;
	}

	/// <summary>
	/// The buffer is written out as soon as it fills, so position stays below capacity between
	/// calls.
	/// </summary>
	public void WriteByte(byte value)
	{
		byte[] array = buffer;
		uint num = position;
		position = num + 1;
		array[num] = value;
		if (position >= capacity)
		{
			FlushBuffer();
		}
	}

	/// <summary>
	/// Flush and Close act only on the stream, so pending bytes reach it only through this method.
	/// </summary>
	public void FlushBuffer()
	{
		if (position != 0)
		{
			stream.Write(buffer, 0, (int)position);
			processedSize += position;
			position = 0u;
		}
	}

	/// <summary>
	/// Counts flushed plus pending bytes, e.g. 4096 written and 10 buffered give 4106.
	/// </summary>
	public ulong GetPosition()
	{
		return processedSize + position;
	}
}
