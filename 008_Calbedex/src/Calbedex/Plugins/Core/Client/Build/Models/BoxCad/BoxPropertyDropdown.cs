/*
 * Holds the state of a box property dropdown: its current value, the selected and original keys,
 * the selected entry and the list of entries to choose from.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxPropertyDropdown
    {
        private string _value;
        private string _selectedKey;
        private string _originalKey;
        /// <summary>
        /// Nothing ties SelectedEntry to SelectedKey or to Entries, so callers must keep them
        /// consistent; Entries stays null until assigned.
        /// </summary>
        private BoxPropertyDropdownEntry _selectedEntry;
        private List<BoxPropertyDropdownEntry> _entries;

        public string Value { get => _value; set => _value = value; }
        public string SelectedKey { get => _selectedKey; set => _selectedKey = value; }
        public string OriginalKey { get => _originalKey; set => _originalKey = value; }
        public List<BoxPropertyDropdownEntry> Entries { get => _entries; set => _entries = value; }
        public BoxPropertyDropdownEntry SelectedEntry { get => _selectedEntry; set => _selectedEntry = value; }

    }
}
