/*
 * Models a version node with one fixed resolved key: its segment list holds only that key, it is
 * never prerelease, it is its own successor, and its predecessor pairs it with a NullItem.
 */
using System.Collections.Generic;

internal sealed class CompositeNode2 : KeyedEquatable
{
    public sealed override string GetKey()
    {
        return StringResolver.ResolveString(194220194);
    }

    public sealed override IReadOnlyList<string> GetSegments()
    {
        List<string> segments = new List<string>();
        segments.Add(GetKey());
        return segments;
    }

    public sealed override ISemanticVersion GetNext()
    {
        // Following GetNext from this node returns the same node every time, so a walk through
        // successors never moves past it.
        return this;
    }

    public sealed override ISemanticVersion GetPrevious()
    {
        ISemanticVersion[] items = new ISemanticVersion[2];
        items[0] = this;
        items[1] = new NullItem();
        return new CompositeValue(items);
    }

    public sealed override bool IsPrerelease()
    {
        return false;
    }
}
