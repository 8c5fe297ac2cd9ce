/*
 * Base for named web data whose identity is the string Id alone. Equality, ordering and hashing
 * all use Id, and Name appears only in ToString.
 */
using System;

namespace PluginCore.Shared.Models
{
  public abstract class PluginWeb_AbstractData : IComparable
  {
    public string Name { get; set; }

    public string Id { get; set; }

    public override bool Equals(object obj) => Id == (obj as PluginWeb_AbstractData)?.Id;

    public int CompareTo(object obj) => Id.CompareTo((obj as PluginWeb_AbstractData)?.Id);

    public override int GetHashCode() => unchecked(-1407724873 * -1521134295 + Id.GetHashCode());

    public override string ToString() => Name + " " + Id;
  }
}
