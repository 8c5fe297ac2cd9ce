/*
 * Holds a dropdown's state: its entries, a selected entry, a selected key, a separate original key
 * and a text value. The fields are independent, so setting SelectedKey does not update
 * SelectedEntry or Value, and callers must keep them consistent.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_Dropdown
    {
        private string value;
        private int? selectedKey;
        /// <summary>
        /// Kept apart from selectedKey; nothing here compares the two, and either may be null.
        /// </summary>
        private int? originalKey;
        private CAD_DropdownEntry selectedEntry;
        private List<CAD_DropdownEntry> entries;

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public int? SelectedKey
        {
            get { return selectedKey; }
            set { selectedKey = value; }
        }

        public int? OriginalKey
        {
            get { return originalKey; }
            set { originalKey = value; }
        }

        public CAD_DropdownEntry SelectedEntry
        {
            get { return selectedEntry; }
            set { selectedEntry = value; }
        }

        public List<CAD_DropdownEntry> Entries
        {
            get { return entries; }
            set { entries = value; }
        }
    }
}
