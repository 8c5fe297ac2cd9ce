/*
 * Supplies a fixed version-like value with a resolved key and no segments. It is never a
 * prerelease, its next value is itself, and its previous value is a new composite of itself
 * followed by a null item.
 */
using System.Collections.Generic;

internal sealed class DefaultComposite : KeyedEquatable
{
    public sealed override string GetKey()
    {
        return StringResolver.ResolveString(194222841);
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
        return new CompositeValue(new ISemanticVersion[]
        {
            this,
            new NullItem()
        });
    }

    public sealed override bool IsPrerelease()
    {
        return false;
    }
}
