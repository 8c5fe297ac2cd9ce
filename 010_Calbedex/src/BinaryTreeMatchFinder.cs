/*
 * Finds, for each position of a sliding window, earlier occurrences of the bytes that start there
 * within a bounded history, reporting match lengths and distances. _hash keeps the newest position
 * seen for each short byte prefix, and _son keeps two links per cyclic slot that form a binary
 * search tree of earlier positions ordered by the bytes that follow them. WriteRegion must run
 * first, because it sizes the window, _son and _hash; WriteStream attaches the input and Flush
 * clears the hash heads. ComputeChecksum then searches and inserts one position, while Reserve
 * only inserts. MovePos advances the cyclic slot in step with CurrentIndex and calls Normalize to
 * rebase every stored position before the index overflows.
 */
using System;
using System.IO;

internal sealed class BinaryTreeMatchFinder : SlidingWindow, IChunkedStream, IBinaryStream
{
    private uint _cyclicBufferPos;
    private uint _cyclicBufferSize;
    private uint _matchMaxLen;
    /// <summary>
    /// Two entries per cyclic slot: the even index links to an earlier position whose bytes sort
    /// below the slot's own, and the odd index to one that sorts above; 0 means no link.
    /// </summary>
    private uint[] _son;
    /// <summary>
    /// In four-byte mode, [0,1024) holds two-byte heads, [1024,66560) holds three-byte heads, and
    /// the main hash starts at _fixHashSize; in direct mode, 65536 heads are indexed by two raw
    /// bytes.
    /// </summary>
    private uint[] _hash;
    private uint _hashMask;
    private uint _hashSizeSum;
    /// <summary>
    /// Count of leading bytes already equal because of direct indexing, so tree comparisons begin
    /// after them.
    /// </summary>
    private uint _hashDirectBytes;
    /// <summary>
    /// Maximum number of tree nodes visited per search; WriteRegion replaces it with 16 +
    /// matchMaxLen/2.
    /// </summary>
    private uint _cutValue = 255;
    private bool _hashArray = true;
    /// <summary>
    /// Below this many remaining bytes, a position is skipped without hashing, since four-byte
    /// hashing reads cur+3.
    /// </summary>
    private uint _minMatchCheck = 4;
    private uint _fixHashSize = 66560;

    public void SetHashBytes(int numHashBytes)
    {
        // Call before WriteRegion, which sizes _hash from _hashArray and _fixHashSize; any value
        // above 2 selects four-byte hashing with the two- and three-byte side tables.
        _hashArray = numHashBytes > 2;
        if (_hashArray)
        {
            _hashDirectBytes = 0;
            _minMatchCheck = 4;
            _fixHashSize = 66560;
            return;
        }
        _hashDirectBytes = 2;
        _minMatchCheck = 3;
        _fixHashSize = 0;
    }

    public void WriteStream(Stream stream)
    {
        SetStream(stream);
    }

    public void Close()
    {
        ReleaseStream();
    }

    public void Flush()
    {
        Init();
        // With every head zeroed, the first searches find no candidates, so old _son links cannot
        // be reached.
        for (uint i = 0; i < _hashSizeSum; i++)
            _hash[i] = 0;
        _cyclicBufferPos = 0;
        ReduceOffsets(-1);
    }

    public void MovePos()
    {
        // Keeps _cyclicBufferPos equal to CurrentIndex modulo _cyclicBufferSize, which the slot
        // arithmetic in the searches relies on.
        if (++_cyclicBufferPos >= _cyclicBufferSize)
            _cyclicBufferPos = 0;
        MoveNext();
        if (CurrentIndex == 0x7FFFFFFF)
            Normalize();
    }

    public byte ReadByte(int index)
    {
        return GetByte(index);
    }

    public uint ReadBits(int index, uint distance, uint limit)
    {
        return GetMatchLength(index, distance, limit);
    }

    public uint GetPosition()
    {
        return GetAvailableBytes();
    }

    public void WriteRegion(uint historySize, uint keepAddBefore, uint matchMaxLen, uint keepAddAfter)
    {
        // Histories above 0x7FFFFEFF are rejected with a plain Exception.
        if (historySize > 0x7FFFFEFF)
            throw new Exception();
        _cutValue = 16 + (matchMaxLen >> 1);
        uint windowReserve = (historySize + keepAddBefore + matchMaxLen + keepAddAfter) / 2 + 256;
        Create(historySize + keepAddBefore, matchMaxLen + keepAddAfter, windowReserve);
        _matchMaxLen = matchMaxLen;

        // One slot per history position plus the current one; _son is reallocated only when this
        // size changes.
        uint cyclicBufferSize = historySize + 1;
        if (_cyclicBufferSize != cyclicBufferSize)
            _son = new uint[(_cyclicBufferSize = cyclicBufferSize) * 2];

        // In direct two-byte mode, 65536 heads cover every two-byte value. Otherwise, for
        // historySize 1<<20: 0xFFFFF stays 0xFFFFF after the OR-shifts, >>1 gives 0x7FFFF, and
        // |0xFFFF leaves 0x7FFFF as the mask, so the table holds 0x80000 + 66560 entries.
        uint hashSize = 65536;
        if (_hashArray)
        {
            hashSize = historySize - 1;
            hashSize |= hashSize >> 1;
            hashSize |= hashSize >> 2;
            hashSize |= hashSize >> 4;
            hashSize |= hashSize >> 8;
            hashSize >>= 1;
            hashSize |= 0xFFFF;
            if (hashSize > 1 << 24)
                hashSize >>= 1;
            _hashMask = hashSize;
            hashSize++;
            hashSize += _fixHashSize;
        }
        if (hashSize != _hashSizeSum)
            _hash = new uint[_hashSizeSum = hashSize];
    }

    /// <summary>
    /// Writes pairs (length, distance−1) into distances, with strictly increasing lengths, and
    /// returns the count of uints written, which is twice the number of pairs. The array must hold
    /// every pair. When too few bytes remain, it advances and returns 0.
    /// </summary>
    public uint ComputeChecksum(uint[] distances)
    {
        uint lenLimit;
        if (CurrentIndex + _matchMaxLen <= FilledLength)
        {
            lenLimit = _matchMaxLen;
        }
        else
        {
            lenLimit = FilledLength - CurrentIndex;
            if (lenLimit < _minMatchCheck)
            {
                MovePos();
                return 0;
            }
        }

        uint offset = 0;
        // Stored positions at or below this are outside the history; because of this test, a
        // stored 0 never counts as a match.
        uint matchMinPos = CurrentIndex > _cyclicBufferSize ? CurrentIndex - _cyclicBufferSize : 0;
        uint cur = StartOffset + CurrentIndex;
        uint maxLen = 1;
        uint hash2Value = 0;
        uint hash3Value = 0;
        uint hashValue;

        if (_hashArray)
        {
            // The same running value gives all three keys: the first two bytes masked to 1024, the
            // first three masked to 65536, and the first four masked by _hashMask.
            uint temp = Crc32.Table[Buffer[cur]] ^ Buffer[cur + 1];
            hash2Value = temp & 1023;
            temp ^= (uint)Buffer[cur + 2] << 8;
            hash3Value = temp & 65535;
            hashValue = (temp ^ (Crc32.Table[Buffer[cur + 3]] << 5)) & _hashMask;
        }
        else
        {
            hashValue = Buffer[cur] ^ ((uint)Buffer[cur + 1] << 8);
        }

        uint curMatch = _hash[_fixHashSize + hashValue];
        if (_hashArray)
        {
            uint curMatch2 = _hash[hash2Value];
            uint curMatch3 = _hash[1024 + hash3Value];
            _hash[hash2Value] = CurrentIndex;
            _hash[1024 + hash3Value] = CurrentIndex;
            // Only the first byte is checked, because the two-byte key can collide.
            if (curMatch2 > matchMinPos && Buffer[StartOffset + curMatch2] == Buffer[cur])
            {
                distances[offset++] = maxLen = 2;
                distances[offset++] = CurrentIndex - curMatch2 - 1;
            }
            if (curMatch3 > matchMinPos && Buffer[StartOffset + curMatch3] == Buffer[cur])
            {
                // The same position as the two-byte candidate is overwritten with length 3 instead
                // of being listed twice.
                if (curMatch3 == curMatch2)
                    offset -= 2;
                distances[offset++] = maxLen = 3;
                distances[offset++] = CurrentIndex - curMatch3 - 1;
                curMatch2 = curMatch3;
            }
            // If the last short candidate is also the tree root, its pair is dropped and maxLen
            // reset to 1, so the tree walk reports that position with its full length.
            if (offset != 0 && curMatch2 == curMatch)
            {
                offset -= 2;
                maxLen = 1;
            }
        }

        // The current position becomes the newest head and the root of its tree.
        _hash[_fixHashSize + hashValue] = CurrentIndex;

        // These are the open links of the current node: ptr1 receives the next candidate that
        // sorts below the current bytes, and ptr0 the next that sorts above.
        uint ptr0 = (_cyclicBufferPos << 1) + 1;
        uint ptr1 = _cyclicBufferPos << 1;
        uint len0, len1;
        // len1 and len0 are the common prefix lengths known for the nearest smaller and larger
        // bounds; every node below shares at least their minimum, so comparison can start there.
        len0 = len1 = _hashDirectBytes;

        // In direct mode the first two bytes already match; the tree walk reports nothing unless
        // the third byte also matches, so a mismatch there is reported here as length 2.
        if (_hashDirectBytes != 0 && curMatch > matchMinPos &&
            Buffer[StartOffset + curMatch + _hashDirectBytes] != Buffer[cur + _hashDirectBytes])
        {
            distances[offset++] = maxLen = _hashDirectBytes;
            distances[offset++] = CurrentIndex - curMatch - 1;
        }

        uint count = _cutValue;
        while (true)
        {
            // Closing both open links with 0 ends the tree when the walk leaves the window or the
            // node budget runs out.
            if (curMatch <= matchMinPos || count-- == 0)
            {
                _son[ptr0] = _son[ptr1] = 0;
                break;
            }
            uint delta = CurrentIndex - curMatch;
            // Steps back delta slots with wraparound: for size 10, slot 2 and delta 5 give 2−5+10
            // = 7; the uint overflow in the subtraction cancels out.
            uint cyclicPos = (delta <= _cyclicBufferPos
                ? _cyclicBufferPos - delta
                : _cyclicBufferPos - delta + _cyclicBufferSize) << 1;
            uint pby1 = StartOffset + curMatch;
            uint len = Math.Min(len0, len1);
            if (Buffer[pby1 + len] == Buffer[cur + len])
            {
                while (++len != lenLimit)
                {
                    if (Buffer[pby1 + len] != Buffer[cur + len])
                        break;
                }
                if (maxLen < len)
                {
                    distances[offset++] = maxLen = len;
                    distances[offset++] = delta - 1;
                    // A full-length match replaces the candidate in the tree, and the current node
                    // inherits its two children; no longer match is possible, so the walk stops.
                    if (len == lenLimit)
                    {
                        _son[ptr1] = _son[cyclicPos];
                        _son[ptr0] = _son[cyclicPos + 1];
                        break;
                    }
                }
            }
            // The first differing byte decides the side, and the walk descends into the
            // candidate's child that lies between it and the current bytes.
            if (Buffer[pby1 + len] < Buffer[cur + len])
            {
                _son[ptr1] = curMatch;
                ptr1 = cyclicPos + 1;
                curMatch = _son[ptr1];
                len1 = len;
            }
            else
            {
                _son[ptr0] = curMatch;
                ptr0 = cyclicPos;
                curMatch = _son[ptr0];
                len0 = len;
            }
        }
        MovePos();
        return offset;
    }

    /// <summary>
    /// Inserts num positions into the tree and hash heads exactly as ComputeChecksum does, but
    /// reports no matches. num must be at least 1, because it is decremented after each pass.
    /// </summary>
    public void Reserve(uint num)
    {
        do
        {
            uint lenLimit;
            if (CurrentIndex + _matchMaxLen <= FilledLength)
            {
                lenLimit = _matchMaxLen;
            }
            else
            {
                lenLimit = FilledLength - CurrentIndex;
                if (lenLimit < _minMatchCheck)
                {
                    MovePos();
                    // A continue in a do-while jumps to the loop condition, so skipped positions
                    // still count toward num.
                    continue;
                }
            }

            uint matchMinPos = CurrentIndex > _cyclicBufferSize ? CurrentIndex - _cyclicBufferSize : 0;
            uint cur = StartOffset + CurrentIndex;
            uint hashValue;

            if (_hashArray)
            {
                uint temp = Crc32.Table[Buffer[cur]] ^ Buffer[cur + 1];
                uint hash2Value = temp & 1023;
                // The side tables are still updated, so later searches see these positions.
                _hash[hash2Value] = CurrentIndex;
                temp ^= (uint)Buffer[cur + 2] << 8;
                uint hash3Value = temp & 65535;
                _hash[1024 + hash3Value] = CurrentIndex;
                hashValue = (temp ^ (Crc32.Table[Buffer[cur + 3]] << 5)) & _hashMask;
            }
            else
            {
                hashValue = Buffer[cur] ^ ((uint)Buffer[cur + 1] << 8);
            }

            uint curMatch = _hash[_fixHashSize + hashValue];
            _hash[_fixHashSize + hashValue] = CurrentIndex;

            uint ptr0 = (_cyclicBufferPos << 1) + 1;
            uint ptr1 = _cyclicBufferPos << 1;
            uint len0, len1;
            len0 = len1 = _hashDirectBytes;

            uint count = _cutValue;
            while (true)
            {
                if (curMatch <= matchMinPos || count-- == 0)
                {
                    _son[ptr0] = _son[ptr1] = 0;
                    break;
                }
                uint delta = CurrentIndex - curMatch;
                uint cyclicPos = (delta <= _cyclicBufferPos
                    ? _cyclicBufferPos - delta
                    : _cyclicBufferPos - delta + _cyclicBufferSize) << 1;
                uint pby1 = StartOffset + curMatch;
                uint len = Math.Min(len0, len1);
                if (Buffer[pby1 + len] == Buffer[cur + len])
                {
                    while (++len != lenLimit)
                    {
                        if (Buffer[pby1 + len] != Buffer[cur + len])
                            break;
                    }
                    if (len == lenLimit)
                    {
                        _son[ptr1] = _son[cyclicPos];
                        _son[ptr0] = _son[cyclicPos + 1];
                        break;
                    }
                }
                if (Buffer[pby1 + len] < Buffer[cur + len])
                {
                    _son[ptr1] = curMatch;
                    ptr1 = cyclicPos + 1;
                    curMatch = _son[ptr1];
                    len1 = len;
                }
                else
                {
                    _son[ptr0] = curMatch;
                    ptr0 = cyclicPos;
                    curMatch = _son[ptr0];
                    len0 = len;
                }
            }
            MovePos();
        }
        while (--num != 0);
    }

    /// <summary>
    /// Subtracts subValue from each stored position; positions at or below it become 0, the value
    /// treated as no link.
    /// </summary>
    private void NormalizeLinks(uint[] items, uint numItems, uint subValue)
    {
        for (uint i = 0; i < numItems; i++)
        {
            uint value = items[i];
            if (value <= subValue)
                value = 0;
            else
                value -= subValue;
            items[i] = value;
        }
    }

    private void Normalize()
    {
        // Rebases so that the oldest position still inside the history maps to 1. Distances
        // between kept positions do not change, and the base window is shifted by the same amount.
        uint subValue = CurrentIndex - _cyclicBufferSize;
        NormalizeLinks(_son, _cyclicBufferSize * 2, subValue);
        NormalizeLinks(_hash, _hashSizeSum, subValue);
        ReduceOffsets((int)subValue);
    }

    public void SetCutValue(uint cutValue)
    {
        _cutValue = cutValue;
    }
}
