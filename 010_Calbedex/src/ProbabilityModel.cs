/// <summary>
/// Adaptive bit probability for an LZMA-style range coder: prob is the 11-bit chance of a zero, and
/// Reset sets it to 1024, one half. A default struct needs Reset first because its prob is 0. Each
/// coded bit moves prob a thirty-second of the way toward 2048 after a zero, or toward 0 after a
/// one. EncodeBit splits Range by prob and shifts out a byte when Range falls below 2^24. Prices
/// come from a shared 512-entry table in 1/64-bit units, so prob 1024 gives index 256 and price 64.
/// </summary>
internal struct ProbabilityModel
{
    private uint prob;

    private static uint[] priceTable;

    static ProbabilityModel()
    {
        priceTable = new uint[512];
        for (int num2 = 8; num2 >= 0; num2--)
        {
            uint num5 = (uint)(1 << 9 - num2 - 1);
            uint num6 = (uint)(1 << 9 - num2);
            while (num5 < num6)
            {
                priceTable[num5] = (uint)(num2 << 6) + ((num6 - num5 << 6) >> 9 - num2 - 1);
                num5++;
            }
        }
    }

    public void Reset()
    {
        this.prob = 1024u;
    }

    public void UpdateModel(uint symbol)
    {
        if (symbol == 0)
        {
            this.prob += 2048 - this.prob >> 5;
        }
        else
        {
            this.prob -= this.prob >> 5;
        }
    }

    public void EncodeBit(RangeEncoder encoder, uint symbol)
    {
        uint num = (encoder.Range >> 11) * this.prob;
        if (symbol == 0)
        {
            encoder.Range = num;
            this.prob += 2048 - this.prob >> 5;
        }
        else
        {
            encoder.Low += num;
            encoder.Range -= num;
            this.prob -= this.prob >> 5;
        }
        if (encoder.Range < 16777216)
        {
            encoder.Range <<= 8;
            encoder.ShiftLow();
        }
    }

    public uint GetBitPrice(uint symbol)
    {
        return priceTable[(((this.prob - symbol) ^ -(int)symbol) & 0x7FF) >> 2];
    }

    public uint GetPriceOfZero()
    {
        return priceTable[this.prob >> 2];
    }

    public uint GetPriceOfOne()
    {
        return priceTable[2048 - this.prob >> 2];
    }
}
