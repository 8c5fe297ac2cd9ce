/*
 * Flattens a segment list into the items kept for a BoundingBox2, recursing depth-first into
 * CompositeNode children and keeping list order.
 */
using System.Collections.Generic;

internal static class ItemCollector
{
    public static List<SegmentBase> CollectItems(List<SegmentBase> items, BoundingBox2 bounds)
    {
        SegmentBase current = default(SegmentBase);
        List<SegmentBase> collected = new List<SegmentBase>();
        foreach (SegmentBase item in items)
        {
            current = item;
            // bac and Triangle2 items are kept with no bounds test.
            if (current is bac || current is Triangle2)
            {
                collected.Add(current);
                continue;
            }
            // The composite itself is not added, only its kept descendants, tested against the
            // same bounds.
            if (current is CompositeNode)
            {
                CompositeNode composite = current as CompositeNode;
                collected.AddRange(CollectItems(composite.Children, bounds));
                continue;
            }

            BoundingBox2 itemBounds = new BoundingBox2();
            current.cvr(itemBounds);
            // Any other item is kept when bounds.uiq returns true for the box filled by its cvr.
            if (bounds.uiq(itemBounds))
            {
                collected.Add(current);
            }
        }
        return collected;
    }
}
