/*
 * Base for named data objects identified by Guid alone: Equals, CompareTo and GetHashCode read
 * only Guid. Changing Guid while an object sits in a hash set therefore breaks lookups.
 */
using System;

namespace Calbedex.Plugins.Core.Shared.Models
{
    public abstract class Plugin_AbstractData : IComparable, INamedEntity
    {
        public string Name { get; set; }
        public string Guid { get; set; }

        public override bool Equals(object obj)
        {
            // Anything that is not a Plugin_AbstractData is treated as having a null Guid.
            var data = obj as Plugin_AbstractData;
            string guid = data?.Guid;
            return guid == Guid;
        }

        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(Guid, (obj as Plugin_AbstractData)?.Guid);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = -1407724873;
                // A null Guid makes the sum null, which gives 0.
                int? result = (hashCode * -1521134295) + (Guid?.GetHashCode());
                return result ?? 0;
            }
        }

        public override string ToString()
        {
            return $"{Name}, {Guid}";
        }
    }
}
