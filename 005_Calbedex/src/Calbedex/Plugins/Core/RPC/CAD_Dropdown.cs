/*
 * Holds a dropdown's entries, its current and original selected keys, the selected entry and a
 * value string.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_Dropdown
    {
        public string Value { get; set; }
        public string SelectedKey { get; set; }
        public string OriginalKey { get; set; }
        public CAD_DropdownEntry SelectedEntry { get; set; }
        public List<CAD_DropdownEntry> Entries { get; set; }
    }
}
