/*
 * Represents a composite version tag made of at least two distinct parts, and derives a joined
 * description, a flat string list, and variants with or without a NullMarker. Every variant is
 * built through the same constructor, so the minimum-count check applies to each of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class CompositeItem : CompositeBase
{
    public readonly IReadOnlyList<IVersionTag> Parts;

    public CompositeItem(params IVersionTag[] parts)
    {
        // Distinct relies on the parts' equality, so passing (a, a, b) leaves two parts, and (a,
        // a) throws.
        Parts = parts.Distinct().ToList();
        if (Parts.Count < 2)
        {
            throw new CompositeCountException(Parts.Count);
        }
    }

    public sealed override string Describe()
    {
        return string.Join(StringTable.uzz(319381222), Parts.Select(part => part.GetTag()));
    }

    public sealed override IReadOnlyList<string> GetAllStrings()
    {
        return Parts.SelectMany(part => part.GetParts()).ToList();
    }

    public sealed override IVersionTag WithoutMarkers()
    {
        IVersionTag[] remaining = Parts.Where(part => !(part is NullMarker)).ToArray();
        // Equal lengths mean no NullMarker was present, so the existing instance is returned
        // unchanged.
        if (remaining.Length == Parts.Count)
        {
            return this;
        }
        switch (remaining.Length)
        {
            case 0:
                throw new InvalidOperationException(StringTable.uzz(319381200));
            // A lone surviving part is returned by itself, because the constructor would reject a
            // one-part composite.
            case 1:
                return remaining[0];
            default:
                return new CompositeItem(remaining);
        }
    }

    public sealed override IVersionTag WithMarker()
    {
        if (Parts.Any(part => part is NullMarker))
        {
            return this;
        }
        // Exactly one NullMarker is appended, and later calls return this because the marker is
        // then present.
        return new CompositeItem(Parts.Concat(new IVersionTag[] { new NullMarker() }).ToArray());
    }

    public sealed override bool HasMarker()
    {
        return Parts.Any(part => part is NullMarker);
    }
}
