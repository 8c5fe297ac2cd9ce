/// <summary>
/// Codes a numBitLevels-bit symbol one bit at a time through a binary tree of adaptive
/// ProbabilityModel entries, and the bits already coded pick the model for the next bit. The Encode
/// methods send bits to a RangeEncoder, and the Decode methods walk the same paths and only add up
/// GetBitPrice costs.
/// </summary>
internal struct BitTreeCoder
{
    private ProbabilityModel[] models;
    private int numBitLevels;

    public BitTreeCoder( int numBitLevels )
    {
        this.numBitLevels = numBitLevels;
        // Node k has children 2k and 2k+1 below root 1, so only indices 1 to 2^n−1 are used and
        // slot 0 stays idle.
        models = new ProbabilityModel[ 1 << numBitLevels ];
    }

    public void InitProbabilities()
    {
        for ( uint index = 1; index < ( 1 << numBitLevels ); index++ )
        {
            models[ index ].Reset();
        }
    }

    public void Encode( RangeEncoder encoder, uint symbol )
    {
        uint node = 1;
        for ( int bitIndex = numBitLevels; bitIndex > 0; )
        {
            bitIndex--;
            uint bit = ( symbol >> bitIndex ) & 1;
            models[ node ].EncodeBit( encoder, bit );
            // For example, with 3 levels and symbol 6 (110), the bits 1, 1, 0 use models 1, 3 and
            // 7.
            node = ( node << 1 ) | bit;
        }
    }

    /// <summary>
    /// Takes the lowest bit first, so symbol 6 on 3 levels uses models 1, 2 and 5.
    /// </summary>
    public void EncodeReverse( RangeEncoder encoder, uint symbol )
    {
        uint node = 1;
        for ( int level = 0; level < numBitLevels; level++ )
        {
            uint bit = symbol & 1;
            models[ node ].EncodeBit( encoder, bit );
            node = ( node << 1 ) | bit;
            symbol >>= 1;
        }
    }

    public uint Decode( uint symbol )
    {
        // Adds up the cost of the path Encode would take for this symbol, and no encoder is
        // involved.
        uint price = 0;
        uint node = 1;
        for ( int bitIndex = numBitLevels; bitIndex > 0; )
        {
            bitIndex--;
            uint bit = ( symbol >> bitIndex ) & 1;
            price += models[ node ].GetBitPrice( bit );
            node = ( node << 1 ) + bit;
        }
        return price;
    }

    public uint DecodeReverse( uint symbol )
    {
        uint price = 0;
        uint node = 1;
        for ( int level = numBitLevels; level > 0; level-- )
        {
            uint bit = symbol & 1;
            symbol >>= 1;
            price += models[ node ].GetBitPrice( bit );
            node = ( node << 1 ) | bit;
        }
        return price;
    }

    public static uint DecodeReverse( ProbabilityModel[] models, uint startIndex, int numBitLevels, uint symbol )
    {
        uint price = 0;
        uint node = 1;
        for ( int level = numBitLevels; level > 0; level-- )
        {
            uint bit = symbol & 1;
            symbol >>= 1;
            // The startIndex offset means this uses slots startIndex+1 to startIndex+2^n−1 of a
            // shared array.
            price += models[ startIndex + node ].GetBitPrice( bit );
            node = ( node << 1 ) | bit;
        }
        return price;
    }

    public static void EncodeReverse( ProbabilityModel[] models, uint startIndex, RangeEncoder encoder, int numBitLevels, uint symbol )
    {
        uint node = 1;
        for ( int level = 0; level < numBitLevels; level++ )
        {
            uint bit = symbol & 1;
            models[ startIndex + node ].EncodeBit( encoder, bit );
            node = ( node << 1 ) | bit;
            symbol >>= 1;
        }
    }
}
