/// <summary>
/// Implements the CRC32 algorithm, which is a checksum algorithm used to detect
/// errors in data transmission or storage. The algorithm uses the reversed polynomial
/// 0xEDB88320, which is the standard polynomial for CRC32.
/// </summary>
internal sealed class Crc32
{
    /// <summary>
    /// Pre-calculated values for computing CRC32 checksums, populated by the static constructor.
    /// </summary>
    public static readonly uint[] Table;

    /// <summary>
    /// Fills the lookup table with the CRC32 value of each of the 256 possible byte values.
    /// </summary>
    static Crc32()
    {
        Table = new uint[256];
        // For example, entry 1 becomes 0x77073096 after eight shift-and-xor steps.
        for (uint i = 0; i < 256; i++)
        {
            uint n = i;
            for (int j = 0; j < 8; j++)
            {
                if ((n & 1) != 0)
                {
                    n = (n >> 1) ^ 0xedb88320;
                }
                else
                {
                    n >>= 1;
                }
            }
            Table[i] = n;
        }
    }

    /// <summary>
    /// Represents the current state of the CRC32 computation.
    /// </summary>
    private uint crc = 0xffffffff;

    /// <summary>
    /// Resets the state to its initial value.
    /// </summary>
    public void Reset()
    {
        crc = 0xffffffff;
    }

    /// <summary>
    /// Updates the internal state with a single byte.
    /// </summary>
    /// <param name="data">The data to update with.</param>
    public void Update(byte data)
    {
        // The low byte of the state, xored with the input, picks the table entry; the remaining 24
        // bits shift down.
        crc = Table[(byte)crc ^ data] ^ (crc >> 8);
    }

    /// <summary>
    /// Updates the internal state with a range of bytes from an array.
    /// </summary>
    /// <param name="data">The data array containing bytes to process.</param>
    /// <param name="offset">The starting index of the data array to process from.</param>
    /// <param name="size">The number of bytes to process from the data array.</param>
    public void Update(byte[] data, uint offset, uint size)
    {
        // The caller must keep offset + size within the array; a uint sum that wraps past the end
        // fails on index.
        for (uint i = 0; i < size; i++)
        {
            this.crc = Table[(byte)this.crc ^ data[offset + i]] ^ (this.crc >> 8);
        }
    }

    /// <summary>
    /// Retrieves the current CRC32 checksum value.
    /// </summary>
    /// <returns>The current CRC32 checksum value.</returns>
    public uint GetHash()
    {
        // The final xor undoes the inverted start value, so an empty input hashes to 0.
        return this.crc ^ 0xffffffff;
    }
}
