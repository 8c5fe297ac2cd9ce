/*
 * Represents a root entry with a fixed resolved key and no segments. Its next value is itself, its
 * previous value is a composite of itself and a NullItem, and it is never prerelease.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal sealed class RootNode : KeyedEquatable
{
    public sealed override string GetKey() { return StringResolver.ResolveString(194220464); }
    public sealed override IReadOnlyList<string> GetSegments() { return new List<string>(); }

    public sealed override ISemanticVersion GetNext()
    {
        return this;
    }

    public sealed override ISemanticVersion GetPrevious()
    {
        return new CompositeValue(new ISemanticVersion[]
        {
            this, new NullItem()
        });
    }

    public sealed override bool IsPrerelease() { return false; }
}


