/*
 * Holds one dropdown's entries, the selected entry, and the selected and original keys as strings.
 * Each property stores what it is given, and nothing keeps SelectedKey, SelectedEntry and Entries
 * consistent, so code that changes one must update the others itself.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_Dropdown
    {
        private string value;
        private string selectedKey;
        private string originalKey;
        private CAD_DropdownEntry selectedEntry;
        private System.Collections.Generic.List<CAD_DropdownEntry> entries;

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // The field shares its name with the setter's implicit value parameter, so this.
                // is required; without it, the parameter would be assigned to itself and the field
                // would stay null.
                this.value = value;
            }
        }
        public string SelectedKey
        {
            get
            {
                return selectedKey;
            }
            set
            {
                selectedKey = value;
            }
        }
        public string OriginalKey
        {
            get
            {
                return originalKey;
            }
            set
            {
                originalKey = value;
            }
        }
        public CAD_DropdownEntry SelectedEntry
        {
            get
            {
                return selectedEntry;
            }
            set
            {
                selectedEntry = value;
            }
        }
        public System.Collections.Generic.List<CAD_DropdownEntry> Entries
        {
            get
            {
                return entries;
            }
            set
            {
                entries = value;
            }
        }
    }
}
