/*
 * Base for named entities whose identity is the Guid string alone. Equality, ordering and hashing
 * all use Guid, while Name appears only in ToString.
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
            return (obj as Plugin_AbstractData)?.Guid == Guid;
        }

        public int CompareTo(object obj)
        {
            return Guid.CompareTo((obj as Plugin_AbstractData)?.Guid);
        }
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Adds a fixed seed to the Guid's hash. Equal Guids give equal hashes, matching
                // Equals, and a null Guid maps to 0.
                int hash = -1407724873 * -1521134295;
                return Guid == null ? 0 : hash + Guid.GetHashCode();
            }
        }

        public override string ToString() => Name + StringResolver.ResolveString(194146336) + Guid;
    }
}
