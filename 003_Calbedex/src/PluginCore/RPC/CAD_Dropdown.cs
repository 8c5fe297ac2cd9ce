/*
 * Holds the state of one dropdown as independent get/set properties: a string value, nullable
 * selected and original keys, the selected entry and the list of entries, none validated or kept
 * in step with the others by this class.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_Dropdown
    {
        public string Value
        {
            get
            {
                CAD_Dropdown dropdown = this;
                return dropdown.m_value;
            }
            set
            {
                m_value = value;
            }
        }

        /// <summary>
        /// Null means no key is set; setting it does not update SelectedEntry or check that the key
        /// exists in Entries.
        /// </summary>
        public int? SelectedKey
        {
            get
            {
                CAD_Dropdown dropdown = this;
                return dropdown.m_selKey;
            }
            set
            {
                m_selKey = value;
            }
        }

        /// <summary>
        /// Kept apart from SelectedKey; nothing here copies one into the other, so comparing them
        /// is left to callers.
        /// </summary>
        public int? OriginalKey
        {
            get
            {
                CAD_Dropdown dropdown = this;
                return dropdown.m_originalkey;
            }
            set
            {
                m_originalkey = value;
            }
        }

        public CAD_DropdownEntry SelectedEntry
        {
            get
            {
                CAD_Dropdown dropdown = this;
                return dropdown.m_selEntry;
            }
            set
            {
                m_selEntry = value;
            }
        }

        public List<CAD_DropdownEntry> Entries
        {
            get
            {
                CAD_Dropdown dropdown = this;
                return dropdown.m_entries;
            }
            set
            {
                // Stores the caller's list reference itself, so later changes to that list show
                // through Entries; null is accepted.
                m_entries = value;
            }
        }

        private string m_value;

        private int? m_selKey;

        private int? m_originalkey;

        private CAD_DropdownEntry m_selEntry;

        private List<CAD_DropdownEntry> m_entries;
    }
}
