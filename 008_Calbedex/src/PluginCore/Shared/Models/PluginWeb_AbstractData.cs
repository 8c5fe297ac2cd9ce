/*
 * A base class for named web data whose identity rests on the string Id alone: equality, ordering
 * and hashing all read Id and ignore Name.
 */
using System;

namespace PluginCore.Shared.Models
{

    public abstract class PluginWeb_AbstractData : IComparable
    {
        private String _Name;
        private String _Id;

        public String Name { get { return _Name; } set { _Name = value; } }
        public String Id { get { return _Id; } set { _Id = value; } }

        public override bool Equals(Object obj)
        {
            // Name plays no part; a null or foreign obj supplies a null Id to the comparison.
            return (obj as PluginWeb_AbstractData)?.Id == this.Id;
        }

        public int CompareTo(Object obj)
        {
            // String.CompareTo with a null argument returns a positive value, so a null or foreign
            // obj sorts first.
            return this.Id.CompareTo((obj as PluginWeb_AbstractData)?.Id);
        }

        public override int GetHashCode()
        {

            unchecked
            {
                int hash = -1407724873;
                // Hashes Id only, matching Equals.
                hash = hash * -1521134295 + Id.GetHashCode();
                return hash;
            }
        }

        public override string ToString()
        {
            // Name "A" with Id "7" gives "A[-ID=7".
            return Name + "[-ID=" + Id;
        }

    }

}
