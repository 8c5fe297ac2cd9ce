/*
 * Represents a version with a fixed key and no segments that is never prerelease. Its next version
 * is itself, and its previous version is a CompositeValue of itself and a NullItem.
 */
using System.Collections.Generic;

internal sealed class EmptyProvider : KeyedEquatable
{
    public sealed override string GetKey()
    {
        return StringResolver.ResolveString(194165423);
    }

    public sealed override IReadOnlyList<string> GetSegments()
    {
        return new List<string>();
    }

    public sealed override ISemanticVersion GetNext()
    {
        return this;
    }

    public sealed override ISemanticVersion GetPrevious()
    {
        var items = new ISemanticVersion[2];
        items[0] = this;
        items[1] = new NullItem();
        return new CompositeValue(items);
    }

    public sealed override bool IsPrerelease()
    {
        return false;
    }
}
