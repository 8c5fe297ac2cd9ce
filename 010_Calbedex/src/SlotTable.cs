/*
 * Maps each long id to a sequential slot number starting at 1. The low 24 bits of each stored
 * value hold the slot and the top 8 bits hold flags; callers choose the raw value or only the
 * masked slot.
 */
using System.Collections.Generic;
using System.Linq;

public sealed class SlotTable
{
    protected readonly Dictionary<long, int> Slots = new Dictionary<long, int>();
    protected int NextSlot = 1;

    public SlotTable()
    {
    }

    public int SlotCount()
    {
        return this.Slots.Count;
    }

    public int MaxMaskedValue()
    {
        // Max throws InvalidOperationException on an empty table.
        return this.Slots.Values.Max((int value) => value & 16777215);
    }

    public bool TryGetSlot(long id, out int slot, bool includeFlags)
    {
        // An unknown id returns false with slot set to 0.
        if (!this.Slots.TryGetValue(id, out slot))
        {
            return false;
        }
        if (!includeFlags)
        {
            slot &= 16777215;
        }
        return true;
    }

    public int GetOrAddSlot(long id, bool includeFlags)
    {
        if (!this.Slots.ContainsKey(id))
        {
            // The flag byte is always 0 on insert, so the third new id stores 3.
            int num = 0;
            int nextSlot = this.NextSlot;
            this.NextSlot = nextSlot + 1;
            int num2 = nextSlot;
            this.Slots[id] = ((num << 24) | (num2 & 16777215));
        }
        if (!includeFlags)
        {
            return this.Slots[id] & 16777215;
        }
        return this.Slots[id];
    }
}
