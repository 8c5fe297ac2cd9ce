/// <summary>
/// Decodes bitCount-bit numbers from a range decoder through a tree of adaptive bit models: node 1
/// is the root and node n leads to 2n or 2n+1, so slot 0 is never initialised or read. Decode takes
/// bits high first (bitCount 3, bits 1,0,1: 1→3→6→13, minus 8 gives 5); both ReverseDecode forms
/// place bits from bit 0 upward, and the static one reads a shared array offset by startIndex.
/// </summary>
internal struct BitTreeDecoder
{
	private BitDecoder[] models;

	private int bitCount;

	public BitTreeDecoder(int bitCount)
	{
		this.bitCount = bitCount;
		models = new BitDecoder[1 << bitCount];
	}

	public void Init()
	{
		for (uint num = 1u; num < 1 << bitCount; num++)
		{
			models[num].Init();
		}
	}

	public uint Decode(RangeDecoder rangeDecoder)
	{
		uint num = 1u;
		for (int num2 = bitCount; num2 > 0; num2--)
		{
			num = (num << 1) + models[num].Decode(rangeDecoder);
		}
		return num - (1u << bitCount);
	}

	public uint ReverseDecode(RangeDecoder rangeDecoder)
	{
		uint num = 1u;
		uint num2 = 0u;
		for (int i = 0; i < bitCount; i++)
		{
			uint num3 = models[num].Decode(rangeDecoder);
			num <<= 1;
			num += num3;
			num2 |= num3 << i;
		}
		return num2;
	}

	public static uint ReverseDecode(BitDecoder[] models, uint startIndex, RangeDecoder rangeDecoder, int bitCount)
	{
		uint num = 1u;
		uint num2 = 0u;
		for (int i = 0; i < bitCount; i++)
		{
			uint num3 = models[startIndex + num].Decode(rangeDecoder);
			num <<= 1;
			num += num3;
			num2 |= num3 << i;
		}
		return num2;
	}
}
