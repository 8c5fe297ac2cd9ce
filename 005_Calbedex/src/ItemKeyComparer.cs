using System.Collections.Generic;

/// <summary>
///     Compares <see cref="SortItem" />s by their creation date. Items without a key are placed last.
/// </summary>
internal struct ItemKeyComparer : IComparer<SortItem>
{
    public int Compare(SortItem x, SortItem y)
    {
        // A null on either side compares equal to anything, so nulls keep no fixed place in the
        // order.
        if (x == null) return 0;
        if (y == null) return 0;
        // A keyed item sorts after a keyless one here, while two keyless items compare equal.
        if (x.Key == null) return y.Key != null ? 1 : 0;
        if (y.Key == null) return -1;
        // Both keys are set here, but the order comes from the creation date, not from the keys.
        return x.Component.Metadata.CreatedAt.CompareTo(y.Component.Metadata.CreatedAt);
    }
}
