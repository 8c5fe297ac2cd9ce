/*
 * Holds an enabled flag, a list of property groups and a list of file entries, and exposes them
 * through the entry-collection interface: the groups as they are, the files as attachments, and
 * the flag as the change indicator.
 */
using System.Collections.Generic;
using System.Linq;

public sealed class ItemFilterSet : IEntryCollection
{
    private bool enabled;

    private List<IPropertyGroup> items;

    private List<BoxFileInfo> filters;

    public bool GetEnabled()
    {
        return enabled;
    }

    public void SetEnabled(bool value)
    {
        enabled = value;
    }

    public List<IPropertyGroup> GetItems()
    {
        return items;
    }

    public void SetItems(List<IPropertyGroup> value)
    {
        items = value;
    }

    public List<BoxFileInfo> GetFilters()
    {
        return filters;
    }

    public void SetFilters(List<BoxFileInfo> value)
    {
        filters = value;
    }

    public List<IPropertyGroup> GetPropertyGroups()
    {
        return GetItems();
    }

    public int GetEntryCount(EntityId id)
    {
        // Finds the first group whose status equals id and returns its sort order, or -1 when none
        // matches; items must be set before this is called.
        return ((DrawingGroups.DrawingRecord)(object)GetItems().FirstOrDefault(item => (long)item.GetStatus() == (long)id))?.GetSortOrder() ?? -1;
    }

    public bool HasChanges()
    {
        return GetEnabled();
    }

    public List<IDocumentSelection> GetAttachments()
    {
        return GetFilters().Cast<IDocumentSelection>().ToList();
    }
}
