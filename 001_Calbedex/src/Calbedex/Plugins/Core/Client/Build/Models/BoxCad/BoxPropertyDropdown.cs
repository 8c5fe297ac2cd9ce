/*
 * A settable model for a dropdown: a free Value, the selected and original keys, the selected
 * entry, and the list of entries to choose from.
 */
using System.Collections.Generic;
using System.Windows;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxPropertyDropdown
    {
        private string _value;
        private string _selectedKey;
        /// <summary>
        /// OriginalKey and SelectedKey are separate fields, so code that compares them must set
        /// both itself.
        /// </summary>
        private string _originalKey;
        private BoxPropertyDropdownEntry _selectedEntry;
        private List<BoxPropertyDropdownEntry> _entries;

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public string SelectedKey
        {
            get
            {
                return _selectedKey;
            }
            set
            {
                _selectedKey = value;
            }
        }

        public string OriginalKey
        {
            get
            {
                return _originalKey;
            }
            set
            {
                _originalKey = value;
            }
        }

        /// <summary>
        /// Set apart from SelectedKey. Nothing makes SelectedEntry.Key equal SelectedKey, or makes
        /// the entry a member of Entries.
        /// </summary>
        public BoxPropertyDropdownEntry SelectedEntry
        {
            get
            {
                return _selectedEntry;
            }
            set
            {
                _selectedEntry = value;
            }
        }

        /// <summary>
        /// May be null. The list is shared by reference, not copied.
        /// </summary>
        public List<BoxPropertyDropdownEntry> Entries
        {
            get
            {
                return _entries;
            }
            set
            {
                _entries = value;
            }
        }
    }
}
