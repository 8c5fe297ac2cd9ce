/*
 * Gives derived data objects identity by Id alone: Equals, CompareTo and GetHashCode all use only
 * Id, so Name never affects equality, ordering or hashing.
 */
using System;
using PluginCore.Shared.Models;

namespace PluginCore.Shared.Models
{
    public abstract class PluginWeb_AbstractData : IComparable
    {
        private string _Name;
        private string _Id;

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        public override bool Equals(object obj)
        {
            // A non-matching type or a null obj yields a null Id here, so it equals this object
            // only when this Id is also null.
            var objAsProject = obj as PluginWeb_AbstractData;
            var objProjectId = objAsProject?.Id;
            return objProjectId == Id;
        }

        public int CompareTo(object obj)
        {
            var objAsProject = obj as PluginWeb_AbstractData;
            var objProjectId = objAsProject?.Id;
            // Needs a non-null Id on this instance; a null other Id sorts before it.
            return Id.CompareTo(objProjectId);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = -1407724873;
                hash = hash * -1521134295 + (Id?.GetHashCode() ?? 0);
                return hash;
            }
        }

        public override string ToString()
        {
            // Name "A" with Id "7" gives "A-7".
            return Name + "-" + Id;
        }
    }
}
