using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
///     Key over a list of <see cref="ItemEntry" />s. Two keys are equal when their entries have the same keys in the
///     same order.
/// </summary>
internal readonly struct ItemListKey : IEquatable<ItemListKey>
{
	public readonly List<ItemEntry> Items;

	public ItemListKey(List<ItemEntry> items)
	{
		Items = items;
	}

	public bool Equals(ItemListKey other)
	{
		// This assumes both lists are set; a default struct has null Items.
		if (Items.Count != other.Items.Count) return false;
		for (var index = 0; index < Items.Count; index++)
		{
			// Only the item keys are compared, in list order, so the same keys in a different
			// order are not equal.
			if (Items[index].Item.GetKey() != other.Items[index].Item.GetKey()) return false;
		}
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj is ItemListKey other) return Equals(other);
		return false;
	}

	public override int GetHashCode()
	{
		// The hash uses the same keys in the same order, which keeps it consistent with Equals.
		return Items.Aggregate(487, (hash, entry) => hash * 31 + entry.Item.GetKey().GetHashCode());
	}
}
