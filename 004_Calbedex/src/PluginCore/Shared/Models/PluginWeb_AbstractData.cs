/*
 * Base for named data items whose identity is the Id string alone. Equality, ordering and hashing
 * all use Id, and Name appears only in the text form. Two items with the same Id therefore match
 * as hash set or dictionary keys and sort together, whatever their names.
 */
using System;

namespace PluginCore.Shared.Models
{
    public abstract class PluginWeb_AbstractData : IComparable
    {
        #region -- Public Properties --

        public string Name { get; set; }
        public string Id { get; set; }

        #endregion

        #region -- Public Methods --

        public override bool Equals(object obj)
        {
            var objId = (obj as PluginWeb_AbstractData)?.Id;
            return objId == Id;
        }

        public int CompareTo(object obj)
        {
            // Uses culture-sensitive string comparison, and this Id must be non-null. If obj is
            // not a PluginWeb_AbstractData, the argument becomes null, and any string compares
            // greater than null, so the result is 1.
            return Id.CompareTo((obj as PluginWeb_AbstractData)?.Id);
        }

        public override int GetHashCode() // Hashing technique (important for HashTable data structure)
        {
            var hashCode = -1407724873;
            hashCode = hashCode * -1521134295 + Id.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            return Name + ": " + Id;
        }

        #endregion
    }
}
