/*
 * A non-expandable item whose single label comes from a cached resource lookup, and which builds a
 * group ending in a placeholder.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class GroupItem : ItemBase
{
    public sealed override string Label() => ResourceStringCache.GetString(-1250940296);

    public sealed override IReadOnlyList<string> Labels() => new List<string> { Label() };

    public sealed override IStringNode Self() => this;

    /// <summary>
    /// The group holds this item first, then a fresh placeholder.
    /// </summary>
    public sealed override IStringNode BuildGroup() => new ElementGroup(new IStringNode[] { this, new Placeholder() });

    public sealed override bool CanExpand() => false;
}
