/*
 * A rule item with a cached display name, no dependencies and null disallowed; it acts as its own
 * string node, and its composite is a two-node group of itself followed by a new Placeholder.
 */
using System.Collections.Generic;

internal sealed class DefaultRule : ItemBase
{
    public sealed override string GetDisplayName()
    {
        return ResourceStringCache.GetString(-1250939873);
    }

    public sealed override IReadOnlyList<string> GetDependencies()
    {
        return new List<string>();
    }

    public sealed override IStringNode GetSelf()
    {
        return this;
    }

    public sealed override IStringNode CreateComposite()
    {
        IStringNode[] nodes = new IStringNode[2];
        nodes[0] = this;
        nodes[1] = new Placeholder();
        return new ElementGroup(nodes);
    }

    public sealed override bool AllowsNull()
    {
        return false;
    }
}
