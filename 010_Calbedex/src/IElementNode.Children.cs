using System.Collections.Generic;

/// <summary>
/// The child nodes of an element: MergeFrom adds one (ReferenceList checks it first, then hands it
/// on here), GetChildren lists them in the order added.
/// </summary>
internal abstract partial class IElementNode
{
    private readonly List<IElementNode> children = new List<IElementNode>();

    public virtual void MergeFrom(IElementNode node)
    {
        children.Add(node);
    }

    public IEnumerable<IElementNode> GetChildren() => children;
}
