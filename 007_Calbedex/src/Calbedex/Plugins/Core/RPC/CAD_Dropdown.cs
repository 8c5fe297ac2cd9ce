/*
 * Models a selectable list made up of its entries, the key selected now, an original key, the
 * selected entry and a free Value string. The members are stored independently, so setting
 * SelectedKey neither looks up nor changes SelectedEntry.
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
                // The field shares its name with the setter's implicit parameter, so this. is
                // needed; without it the parameter would be assigned to itself and the field would
                // stay null.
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
