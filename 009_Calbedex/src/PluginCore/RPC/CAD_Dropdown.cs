/*
 * Plain data holder for a dropdown: its entries, the chosen entry and key, the original key and a
 * text value.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_Dropdown
    {
        #region Get|Set
        public string Value { get; set; } 
        public int? SelectedKey { get; set; } 
        public int? OriginalKey { get; set; } 
        public CAD_DropdownEntry SelectedEntry { get; set; } 
        public List<CAD_DropdownEntry> Entries { get; set; }
        #endregion
    }
}
