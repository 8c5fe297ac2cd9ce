/// <summary>
/// Wraps a single integer index next to a shared fixed bound, MaxIndex.
/// </summary>
internal struct CellIndex
{
    internal int index;
    public static readonly int MaxIndex = 268435455;
}
