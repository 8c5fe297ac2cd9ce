/*
 * Range coder writing to the stream given by SetStream. Init must follow it to reset
 * startPosition, Low and Range. Each Encode method narrows Range within Low, and whenever Range
 * drops below 2^24 it shifts left a byte and calls ShiftLow to emit output. FlushShiftLowFive
 * drains Low after the last symbol.
 */
using System.IO;

internal sealed class RangeEncoder
{
	private Stream stream;
	public ulong Low;
	public uint Range;
	private uint cacheSize;
	private byte cache;
	private long startPosition;
	public void SetStream(Stream stream)
	{
		this.stream = stream;
	}
	public void ReleaseStream()
	{
		stream = null;
	}
	public void Init()
	{
		startPosition = stream.Position;
		Low = 0uL;
		Range = uint.MaxValue;
		cacheSize = 1u;
		cache = 0;
	}
	public void FlushShiftLowFive()
	{
		for (int i = 0; i < 5; i++)
		{
			ShiftLow();
		}
	}
	public void FlushStream()
	{
		stream.Flush();
	}
	public void CloseStream()
	{
		stream.Close();
	}
	public void EncodeBit(uint start, uint size, uint total)
	{
		Range /= total;
		Low += start * Range;
		Range *= size;
		while (Range < 16777216)
		{
			Range <<= 8;
			ShiftLow();
		}
	}
	public void ShiftLow()
	{
		// A byte is written only when a carry can no longer change it: the low 32 bits are below
		// 0xFF000000, or a carry has already reached bit 32. Otherwise the 0xFF byte is held and
		// counted in cacheSize.
		if ((uint)Low < 4278190080u || (uint)(Low >> 32) == 1u)
		{
			byte temp = cache;
			do
			{
				stream.WriteByte((byte)(temp + (Low >> 32)));
				temp = byte.MaxValue;
			}
			while (--cacheSize != 0);
			cache = (byte)(Low >> 24);
		}
		cacheSize++;
		Low = (uint)Low << 8;
	}
	public void EncodeDirectBits(uint value, int numTotalBits)
	{
		for (int i = numTotalBits - 1; i >= 0; i--)
		{
			Range >>= 1;
			if ((value >> i) % 2 == 1)
			{
				Low += Range;
			}
			if (Range < 16777216)
			{
				Range <<= 8;
				ShiftLow();
			}
		}
	}
	public void EncodeBitModel(uint probability, int numBits, uint symbol)
	{
		if (symbol == 0)
		{
			Range = (Range >> numBits) * probability;
		}
		else
		{
			uint bound = (Range >> numBits) * probability;
			Low += bound;
			Range -= bound;
		}
		while (Range < 16777216)
		{
			Range <<= 8;
			ShiftLow();
		}
	}
	public long GetProcessedSize()
	{
		return cacheSize + stream.Position - startPosition + 4;
	}
}
