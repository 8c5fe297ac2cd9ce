/*
 * Record of a section holding an id, name, order and list of FileRecord entries. The constructor
 * sets each value through a private setter, so callers can read them but not reassign them.
 */
using System.Collections.Generic;

internal sealed class Section
{
    private int id;

    private string name;

    private int order;

    private List<FileRecord> items;

    /// <summary>
    /// No argument checks are made, so a null name or items list is stored as given.
    /// </summary>
    public Section(int id, string name, int order, List<FileRecord> items)
    {
        this.SetId(id);
        this.Name = name;
        this.SetOrder(order);
        this.SetItems(items);
    }

    public int GetId()
    {
        return this.id;
    }

    private void SetId(int value)
    {
        this.id = value;
    }

    public string Name
    {
        get
        {
            return this.name;
        }
        private set
        {
            this.name = value;
        }
    }

    public int GetOrder()
    {
        return this.order;
    }

    private void SetOrder(int value)
    {
        this.order = value;
    }

    public List<FileRecord> GetItems()
    {
        // The list is returned by reference and was stored without copying, so changes made
        // through it change the section.
        return this.items;
    }

    private void SetItems(List<FileRecord> value)
    {
        this.items = value;
    }
}
