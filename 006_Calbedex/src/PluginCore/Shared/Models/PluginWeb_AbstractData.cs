/*
 * Base for named data items whose identity is the Id string alone. Equality, ordering and hashing
 * all look only at Id, and Name appears only in ToString.
 */
using System;

namespace PluginCore.Shared.Models
{
    public abstract class PluginWeb_AbstractData : IComparable
    {
        public string Name { get; set; }
        public string Id { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as PluginWeb_AbstractData;

            return Id == other?.Id;
        }

        public int CompareTo(object obj)
        {
            // Uses string comparison on Id; an obj that is not this type compares as a null Id,
            // and this instance ranks after it.
            return Id.CompareTo((obj as PluginWeb_AbstractData)?.Id);
        }

        public override int GetHashCode()
        {
            var hashCode = -1407724873;
            hashCode = hashCode * -1521134295 + Id.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            return Name + " [id-" + Id + "]";
        }
    }
}
