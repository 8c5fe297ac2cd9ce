/// <summary>
/// One adaptive bit probability of the LZMA decoder: 11-bit probability, moved by 1/32 toward each
/// decoded bit, decoding through RangeDecoder's range and code.
/// </summary>
internal struct BitDecoder
{
    private const int ModelBits = 11;
    private const uint ModelTotal = 1u << ModelBits;
    private const int MoveBits = 5;
    private const uint TopValue = 1u << 24;

    private uint probability;

    public void Init()
    {
        probability = ModelTotal >> 1;
    }

    public uint Decode(RangeDecoder rangeDecoder)
    {
        uint bound = (rangeDecoder.range >> ModelBits) * probability;
        uint bit;
        if (rangeDecoder.code < bound)
        {
            rangeDecoder.range = bound;
            probability += (ModelTotal - probability) >> MoveBits;
            bit = 0u;
        }
        else
        {
            rangeDecoder.range -= bound;
            rangeDecoder.code -= bound;
            probability -= probability >> MoveBits;
            bit = 1u;
        }
        if (rangeDecoder.range < TopValue)
        {
            rangeDecoder.code = (rangeDecoder.code << 8) | (byte)rangeDecoder.stream.ReadByte();
            rangeDecoder.range <<= 8;
        }
        return bit;
    }
}
