using System;
using System.Collections.Generic;

/// <summary>
/// Orders items that have a Secondary before those that lack one, then by
/// Primary.Configuration.Name. Null items and pairs that both lack Secondary compare as equal.
/// </summary>
internal struct VersionComparer : IComparer<PendingItem>
{
    public int Compare(PendingItem x, PendingItem y)
    {
        if (x == null || y == null)
        {
            return 0;
        }

        if (x.Secondary == null)
        {
            // x lacks Secondary, so it sorts after a y that has one.
            return y.Secondary != null ? 1 : 0;
        }

        if (y.Secondary == null)
        {
            return -1;
        }

        return x.Primary.Configuration.Name.CompareTo(y.Primary.Configuration.Name);
    }
}
