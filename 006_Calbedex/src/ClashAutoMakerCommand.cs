using System.Collections.Generic;

internal sealed class ItemGroup
{
    public Session Session;
    /// <summary>
    /// Initialized inline so Items is never null, even before any items are added.
    /// </summary>
    public List<Item> Items = new List<Item>();

    public ItemGroup(Session caEntry)
    {
        Session = caEntry;
    }
}

