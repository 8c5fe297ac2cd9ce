/*
 * Base class whose derived data objects are identified by Id alone. Equality, ordering and hashing
 * all use Id, and Name only appears in the display string.
 */
using PluginCore.DebugWarningError;
using System;

namespace PluginCore.Shared.Models
{
    /// <summary>
    /// 一些抽象模型类
    /// </summary>
    public abstract class PluginWeb_AbstractData : IComparable
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public override bool Equals(object obj)
        {
            // A null or foreign obj gives null here, which equals Id only when Id is also null.
            return (obj as PluginWeb_AbstractData)?.Id == Id;
        }

        public int CompareTo(object obj)
        {
            // Throws when this Id is null; a null or foreign obj compares as null, which ranks
            // this instance after it.
            return Id.CompareTo((obj as PluginWeb_AbstractData)?.Id);
        }

        public override int GetHashCode()
        {
            int hashCode = -1407724873;
            // Only Id feeds the hash, matching Equals; a null Id throws here.
            hashCode = hashCode * -1521134295 + Id.GetHashCode();

            return hashCode;
        }

        public override string ToString()
        {
            return Name + LocalErrorString.ErrorString_8764 + Id;
        }
    }
}
