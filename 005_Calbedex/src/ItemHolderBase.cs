/*
 * Keeps a BoxPropertyInfo list that subclasses assign and read. FetchItems returns that same list
 * reference, which is null until SetItems runs.
 */
using System.Collections.Generic;

public abstract class ItemHolderBase
{
    private List<BoxPropertyInfo> items;

    protected List<BoxPropertyInfo> GetItems()
    {
        return items;
    }

    protected void SetItems(List<BoxPropertyInfo> value)
    {
        items = value;
    }

    public List<BoxPropertyInfo> FetchItems()
    {
        return GetItems();
    }
}
