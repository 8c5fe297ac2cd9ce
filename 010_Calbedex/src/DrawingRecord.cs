/*
 * Holds a drawing group's id, name, owner, property list, entries and sort order in plain fields,
 * and exposes them through the group and status interfaces. The title is Name, the status is the
 * id converted to EntityId, the children are the entries, and the kind is the owner. The getters
 * return the stored references themselves, so callers share the same lists.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

// In a namespace of its own: 002 has another class of this name (a drawing's name and number).
namespace DrawingGroups
{
    internal sealed class DrawingRecord : IPropertyGroup, IStatusProvider
    {
        private long _id;
        private string _name;
        private ParentModel _owner;
        private List<KeyValueStringString> _properties;
        private List<DocumentKind> _entries;
        private int _sortOrder;

        public long GetId()
        {
            return _id;
        }

        public void SetId(long id)
        {
            _id = id;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public ParentModel GetOwner()
        {
            return _owner;
        }

        public void SetOwner(ParentModel owner)
        {
            _owner = owner;
        }

        public List<KeyValueStringString> GetProperties2()
        {
            return _properties;
        }

        /// <summary>
        /// Keeps the caller's list instance rather than a copy, so later changes to that list show
        /// through GetProperties.
        /// </summary>
        public void SetProperties(List<KeyValueStringString> properties)
        {
            _properties = properties;
        }

        public List<DocumentKind> GetEntries()
        {
            return _entries;
        }

        public void SetEntries(List<DocumentKind> entries)
        {
            _entries = entries;
        }

        public int GetSortOrder()
        {
            return _sortOrder;
        }

        public void SetSortOrder(int sortOrder)
        {
            _sortOrder = sortOrder;
        }

        public string GetTitle()
        {
            return Name;
        }

        public EntityId GetStatus()
        {
            return (EntityId)GetId();
        }

        public List<DocumentKind> GetChildren()
        {
            return GetEntries();
        }

        public ParentModel GetKind()
        {
            return GetOwner();
        }

        public bool IsLocked()
        {
            // Always reports locked; no field of the record affects the answer.
            return true;
        }

        public List<KeyValueStringString> GetProperties()
        {
            return GetProperties2();
        }
    }
}
