/*
 * Wraps a list of EntityProperty items so two sequences are equal, and hash alike, exactly when
 * their ordered gra.efn() values match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A sequence of properties compared item by item.
/// </summary>
[MarshalHint]
internal struct ItemSequence : IEquatable<ItemSequence>
{
  public readonly List<EntityProperty> Items;

  public ItemSequence(List<EntityProperty> items)
  {
    this.Items = items;
  }

  public bool Equals(ItemSequence other)
  {
    // Sequences of different lengths are unequal without looking at any item.
    if (this.Items.Count != other.Items.Count)
    {
      return false;
    }

    for (var i = 0; i < this.Items.Count; i++)
    {
      if (this.Items[i].gra.efn() != other.Items[i].gra.efn())
      {
        return false;
      }
    }

    return true;
  }

  public override bool Equals(object obj)
  {
    if (obj is ItemSequence)
    {
      var other = (ItemSequence)obj;
      return this.Equals(other);
    }

    return false;
  }

  public override int GetHashCode()
  {
    // Seeded with 487 and folded with 31 per item, so reordering items usually changes the hash.
    return this.Items.Aggregate(487, (hash, item) => hash * 31 + item.gra.efn().GetHashCode());
  }
}
