/*
 * Combines at least two distinct ISemanticVersion items into one keyed value. A NullItem entry
 * acts as a marker that GetPrevious appends and GetNext strips, and its presence makes the value
 * prerelease.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class CompositeValue : KeyedEquatable
{
    public readonly IReadOnlyList<ISemanticVersion> Items;

    public CompositeValue(params ISemanticVersion[] items)
    {
        // Duplicates are removed before the count check, so passing (a, a) throws
        // TooFewItemsException with a count of 1.
        Items = items.Distinct().ToList();
        if (Items.Count < 2)
            throw new TooFewItemsException(Items.Count);
    }

    public sealed override string GetKey()
    {
        return string.Join(StringResolver.ResolveString(194217418), Items.Select(i => i.GetKey()));
    }

    public sealed override IReadOnlyList<string> GetSegments()
    {
        return Items.SelectMany(i => i.GetSegments()).ToList();
    }

    public sealed override ISemanticVersion GetNext()
    {
        // Examples: (a, b) returns this; (a, b, NullItem) gives a new composite of (a, b); (a,
        // NullItem) gives a alone; only NullItems throws.
        ISemanticVersion[] nonEmpty = Items.Where(i => !(i is NullItem)).ToArray();
        if (nonEmpty.Length == Items.Count)
            return this;

        switch (nonEmpty.Length)
        {
            case 0:
                throw new InvalidOperationException(StringResolver.ResolveString(194217468));
            case 1:
                return nonEmpty[0];
            default:
                return new CompositeValue(nonEmpty);
        }
    }

    public sealed override ISemanticVersion GetPrevious()
    {
        if (Items.Any(i => i is NullItem))
            return this;

        // Appends exactly one marker, so the result always has at least three items.
        return new CompositeValue(Items.Concat(new ISemanticVersion[] { new NullItem() }).ToArray());
    }

    public sealed override bool IsPrerelease()
    {
        return Items.Any(i => i is NullItem);
    }
}
