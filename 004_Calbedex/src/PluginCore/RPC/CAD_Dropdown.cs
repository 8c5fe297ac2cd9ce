/*
 * Holds a dropdown's entries together with its selected and original keys. Callers must keep
 * SelectedEntry consistent with them.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_Dropdown
    {
        public string Value { get; set; }
        public int? SelectedKey { get; set; }
        public int? OriginalKey { get; set; }
        public CAD_DropdownEntry SelectedEntry { get; set; }
        public List<CAD_DropdownEntry> Entries { get; set; }
    }
}
