/*
 * A marker item with no segments that always counts as prerelease. GetPrevious returns the item
 * itself, and GetNext throws because there is no real value to step to.
 */
using System;
using System.Collections.Generic;

internal sealed class NullItem : KeyedEquatable
{
    public sealed override string GetKey()
    {
        return StringResolver.ResolveString(194189756);
    }

    public sealed override IReadOnlyList<string> GetSegments()
    {
        return new List<string>();
    }

    public sealed override ISemanticVersion GetNext()
    {
        throw new InvalidOperationException(StringResolver.ResolveString(194222737));
    }

    public sealed override ISemanticVersion GetPrevious()
    {
        return this;
    }

    public sealed override bool IsPrerelease()
    {
        return true;
    }
}
