/*
 * List of SeparatedList items whose ToString joins every item's text, putting a resolved separator
 * after each item, including the last.
 */
using System.Collections.Generic;

internal sealed class PartList : List<SeparatedList>
{
    public PartList(int capacity) : base(capacity) { }

    public override string ToString()
    {
        string text = string.Empty;
        foreach (SeparatedList item in this)
        {
            text = text + item.ToString() + StringResolver.ResolveString(194123179);
        }
        return text;
    }
}
