/*
 * Supplies a fixed version-like value: its key is a resolved string, its only segment is that key,
 * it is its own next value, and it is never a prerelease.
 */
using System.Collections.Generic;

internal sealed class DefaultLayerSet : KeyedEquatable
{
    public sealed override string GetKey()
    {
        return StringResolver.ResolveString(194220206);
    }

    public sealed override IReadOnlyList<string> GetSegments()
    {
        List<string> segments = new List<string>();
        segments.Add(GetKey());
        return segments;
    }

    public sealed override ISemanticVersion GetNext()
    {
        return this;
    }

    public sealed override ISemanticVersion GetPrevious()
    {
        // The previous value is a two-part composite, this object followed by a NullItem.
        ISemanticVersion[] parts = new ISemanticVersion[2];
        parts[0] = this;
        parts[1] = new NullItem();
        return new CompositeValue(parts);
    }

    public sealed override bool IsPrerelease()
    {
        return false;
    }
}
