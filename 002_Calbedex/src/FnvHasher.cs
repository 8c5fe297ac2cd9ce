/// <summary>
/// Returns the 32-bit FNV-1a hash of the string's chars, XOR then multiply; null gives 0.
/// </summary>
internal sealed class FnvHasher
{
    internal static uint ComputeFnvHash(string s)
    {
        uint hash = 0;

        if (s != null)
        {
            hash = 2166136261;
            var length = s.Length;
            for (var i = 0; i < length; i++)
                hash = (s[i] ^ hash) * 16777619;
        }

        return hash;
    }
}
