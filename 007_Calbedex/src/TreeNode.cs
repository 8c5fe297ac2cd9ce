using System;
using System.Collections.Generic;

/// <summary>
/// TreeNode keeps links both ways: parent, first and last child, next and previous sibling. Any
/// insert or remove must update all of them together.
/// </summary>
[BuildFlag(2)]
[Version(0)]
internal sealed class TreeNode
{
    public NodeEndpoint Source;
    public NodeEndpoint Target;
    public long Timestamp;
    public double Weight;
    public int Depth;
    public int Rank;
    public int Count;
    public NodeKind Kind;
    public TreeNode Parent;
    public TreeNode FirstChild;
    public TreeNode NextSibling;
    public TreeNode PreviousSibling;
    public TreeNode LastChild;
    public NodeBounds Bounds;
    public NodeStyle Style;
    internal bool IsExpanded;
    internal NodeOwner Owner;
}
