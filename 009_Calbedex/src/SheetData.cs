/*
 * Sheet entry with items, owner and path, plus expanded, selected, dirty and read-only flags.
 */
using System.Collections.Generic;

internal sealed class SheetData
{
    public string Name;
    public List<SheetItem> Items;
    public bool IsExpanded;
    public bool IsSelected;
    public SheetOwner Owner;
    public string Path;
    public bool IsDirty;
    public bool IsReadOnly;
}
