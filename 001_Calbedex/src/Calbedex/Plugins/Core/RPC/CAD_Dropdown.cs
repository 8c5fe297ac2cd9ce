/*
 * Models a dropdown exchanged over RPC: a display value, a selected key, an original key, the
 * selected entry and the full entry list. Each member is set on its own, and nothing here keeps
 * Value, SelectedKey and SelectedEntry consistent with each other or with Entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_Dropdown
    {
        private string _value;
        private string _selectedKey;
        private string _originalKey;
        private CAD_DropdownEntry _selectedEntry;
        /// <summary>
        /// This starts null, because no list is created here.
        /// </summary>
        private List<CAD_DropdownEntry> _entries;

        [DataMember]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [DataMember]
        public string SelectedKey
        {
            get { return _selectedKey; }
            set { _selectedKey = value; }
        }

        [DataMember]
        public string OriginalKey
        {
            get { return _originalKey; }
            set { _originalKey = value; }
        }

        [DataMember]
        public CAD_DropdownEntry SelectedEntry
        {
            get { return _selectedEntry; }
            set { _selectedEntry = value; }
        }

        [DataMember]
        public List<CAD_DropdownEntry> Entries
        {
            get { return _entries; }
            set { _entries = value; }
        }

    }
}
