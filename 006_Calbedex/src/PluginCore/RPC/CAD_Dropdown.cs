/*
 * Holds a dropdown's entry list, a selected key, an original key, the selected entry and a text
 * value, each set independently with no checks.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_Dropdown
    {
        private string _value;
        public string Value { get { return _value; } set { _value = value; } }

        /// <summary>
        /// Changing SelectedKey does not update SelectedEntry or OriginalKey; both keys start null.
        /// </summary>
        private int? _selectedKey;
        public int? SelectedKey { get { return _selectedKey; } set { _selectedKey = value; } }

        private int? _originalKey;
        public int? OriginalKey { get { return _originalKey; } set { _originalKey = value; } }

        private CAD_DropdownEntry _selectedEntry;
        public CAD_DropdownEntry SelectedEntry { get { return _selectedEntry; } set { _selectedEntry = value; } }

        private List<CAD_DropdownEntry> _entries;
        public List<CAD_DropdownEntry> Entries { get { return _entries; } set { _entries = value; } }
    }
}
