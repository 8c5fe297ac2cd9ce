/*
 * Holds a collection element that accepts only Node children with distinct mky values, and
 * serialises them as child XML elements under its own element.
 */
using System;
using System.Linq;
using System.Xml.Linq;

internal sealed class NodeCollection : NodeBase
{
    public override string GetElementName()
    {
        return StringTable.uzz(319315994);
    }

    public sealed override void AddItem(NodeBase item)
    {
        Node node = item as Node;
        // Anything that is not a Node is rejected with an InvalidCastException message naming the
        // expected and actual types.
        if (node == null)
        {
            throw new InvalidCastException(string.Format(StringTable.uzz(319322051),
                StringTable.uzz(319321132), typeof(Node), item.GetType().Name));
        }
        if (kqb().Cast<Node>().Any(existing => existing.mky() == node.mky()))
        {
            throw new ArgumentException(StringTable.uzz(319321222));
        }
        base.AddItem(node);
    }

    public override XElement ToXElement()
    {
        // An empty collection produces null rather than an empty element.
        if (!kqb().Any())
        {
            return null;
        }
        XElement element = base.ToXElement();
        foreach (Node node in kqb().Cast<Node>())
        {
            element.Add(node.ToXElement());
        }
        return element;
    }
}
