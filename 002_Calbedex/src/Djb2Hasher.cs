/// <summary>
/// Hashes a string with two djb2-style accumulators seeded with 5381, even-index chars into one and
/// odd-index into the other, then combines them with wrapping int arithmetic.
/// </summary>
internal sealed class Djb2Hasher
{
    public static int ComputeDjb2Hash(string @string)
    {
        unchecked
        {
            var hash1 = 5381;
            var hash2 = hash1;

            for (var i = 0; i < @string.Length; i += 2)
            {
                hash1 = (hash1 << 5) + hash1 ^ @string[i];

                if (i == @string.Length - 1)
                    break;

                hash2 = (hash2 << 5) + hash2 ^ @string[i + 1];
            }

            return hash1 + hash2 * 1566083941;
        }
    }
}
