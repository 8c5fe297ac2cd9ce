/*
 * Holds the count, depth and spacing of a profile block, checks them in the constructor, and
 * writes them as attributes on the XML element built by the base HashedFileElement, followed by
 * the XML of each child. The constructor rejects a name without the required suffix, a count or
 * depth below 1, and a negative spacing. Accept admits only bgi nodes, which matches the cast of
 * every child from mty() to bgi in ToXml.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// A hashed file element describing a repeated profile block.
/// </summary>
internal sealed class ProfileBlock : HashedFileElement
{
    private readonly int count;
    private readonly int depth;
    private readonly double spacing;

    public ProfileBlock(string name, int count, int depth, double spacing) : base(name)
    {
        if (!name.EndsWith(StringResolver.ResolveString(194161895)))
        {
            throw new ArgumentException(StringResolver.ResolveString(194161818));
        }

        // A count of 0 or less throws, and the message is formatted with the rejected value, for
        // example 0.
        if (count < 1)
        {
            throw new ArgumentException(string.Format(StringResolver.ResolveString(194161855), StringResolver.ResolveString(194161737), count));
        }

        if (depth < 1)
        {
            throw new ArgumentException(StringResolver.ResolveString(194161789));
        }

        // A spacing of exactly 0 passes; only values below zero are rejected.
        if (spacing < 0d)
        {
            throw new ArgumentException(StringResolver.ResolveString(194161680));
        }

        this.count = count;
        this.depth = depth;
        this.spacing = spacing;
    }

    public override string __n75febfc1764e37f991bffa8f()
    {
        return StringResolver.ResolveString(194119634);
    }

    public override void Accept(IElementNode node)
    {
        // Any other node type throws, and the message names the expected bgi type and the actual
        // type name.
        if (!(node is bgi))
        {
            throw new InvalidCastException(string.Format(StringResolver.ResolveString(194161710), StringResolver.ResolveString(194162625), typeof(bgi), node.GetType().Name));
        }

        base.Accept(node);
    }

    public override XElement ToXml()
    {
        XElement element = base.ToXml();
        element.SetAttributeValue(StringResolver.ResolveString(194166625), count);
        element.SetAttributeValue(StringResolver.ResolveString(194166549), depth);
        // Spacing is formatted with the invariant culture, so a value such as 2.5 keeps a dot
        // separator whatever the user's locale.
        element.SetAttributeValue(StringResolver.ResolveString(194166533), spacing.ToString(StringResolver.ResolveString(194140971), CultureInfo.InvariantCulture));
        // Cast<bgi> throws InvalidCastException at the first child that is not a bgi.
        foreach (bgi child in mty().Cast<bgi>())
        {
            element.Add(child.ToXml());
        }

        return element;
    }
}
