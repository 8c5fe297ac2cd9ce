/*
 * Holds a named group of items with an optional owning panel, builds loaders for display, and
 * finishes the whole group in one call.
 */
using System.Collections.Generic;
using System.Linq;

public sealed class ItemBatch
{
    private readonly string groupName;
    private readonly ExportReportPanel owner;
    private readonly List<Item> items;

    public ItemBatch(string groupName, ExportReportPanel owner, List<Item> items)
    {
        this.groupName = groupName;
        this.owner = owner;
        this.items = items;
    }

    public string GetGroupName()
    {
        return groupName;
    }

    public ExportReportPanel GetOwner()
    {
        return owner;
    }

    public List<Item> GetItems()
    {
        return items;
    }

    public List<ArchiveLoader> ToDisplayItems()
    {
        // A null item list gives an empty list instead of throwing.
        var result = GetItems()?.Select(item => item.CreateLoader()).ToList() ?? new List<ArchiveLoader>();
        // The owner's loader, when there is one, is appended after all item loaders.
        var ownerLoader = GetOwner()?.CreateLoader();
        if (ownerLoader != null)
            result.Add(GetOwner().CreateLoader());
        return result;
    }

    public void FinalizeItems()
    {
        // The owner's export settings are applied before any item completes, and the item list
        // must be non-null here.
        GetOwner()?.ApplyExportSettings();
        GetItems().ForEach(item => item.Complete());
    }
}
