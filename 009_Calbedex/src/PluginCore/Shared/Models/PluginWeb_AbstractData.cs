/*
 * Base for named items whose identity is their string Id. Equality, ordering and hashing use Id
 * alone, so two objects with the same Id but different Names count as equal.
 */
using System;

namespace PluginCore.Shared.Models {
    public abstract class PluginWeb_AbstractData : IComparable {
        private String _name;
        private String _id;

        public String Name {
            get => _name;
            set => _name = value;
        }

        public String Id {
            get => _id;
            set => _id = value;
        }

        public override bool Equals(object obj) {
            return (obj as PluginWeb_AbstractData)?.Id == Id;
        }

        public int CompareTo(object obj) {
            // A null or non-derived argument passes null to string.CompareTo, which returns a
            // positive value, so this object sorts after it.
            return Id.CompareTo((obj as PluginWeb_AbstractData)?.Id);
        }

        public override int GetHashCode() {
            var hashCode = -1407724873;
            // Only Id feeds the hash, matching Equals; unchecked lets the multiplication wrap
            // instead of throwing.
            return unchecked(hashCode * -1521134295 + Id.GetHashCode());
        }

        public override string ToString() {
            // Name "Roof" with Id "7" gives "Roof 7".
            return Name + ' ' + Id;
        }
    }
}
