/// <summary>
/// Struct holding one int, bits, beside a static read-only MaxBits value.
/// </summary>
internal struct BitMask
{
    public static readonly int MaxBits = 268435455;
    internal int bits;
}
