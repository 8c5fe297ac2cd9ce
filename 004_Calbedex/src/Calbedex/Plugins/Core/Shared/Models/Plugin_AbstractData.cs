using System;

namespace Calbedex.Plugins.Core.Shared.Models
{
    /// <summary>
    /// Abstract data object for all web data types
    /// </summary>
    public abstract class Plugin_AbstractData : IComparable, IIdentifiable
    {
        /// <summary>
        /// Name of data object
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Guid of data object
        /// </summary>
        public string Guid { get; set; }

        public override bool Equals(object obj)
        {
            // Equality rests only on Guid: two objects with the same Guid are equal whatever their
            // Name, and two with null Guids are equal as well.
            var guidFromObj = (obj as Plugin_AbstractData)?.Guid;
            return guidFromObj == Guid;
        }

        public int CompareTo(object obj)
        {
            // Throws a NullReferenceException when this object's Guid is null.
            return Guid.CompareTo((obj as Plugin_AbstractData)?.Guid);
        }

        public override int GetHashCode()
        {
            unchecked //allow arithmetic overflow, numbers just "wrap around"
            {
                int hash = -1407724873 * -1521134295;
                // With a null Guid the sum is null and the hash falls back to 0.
                return (hash + Guid?.GetHashCode()) ?? 0;
            }
        }

        public override string ToString()
        {
            return Name + "_#_" + Guid;
        }
    }
}
