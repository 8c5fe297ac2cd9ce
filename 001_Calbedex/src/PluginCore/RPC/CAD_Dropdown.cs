/*
 * Models a dropdown as its entries plus a selected key, a selected entry and an original key held
 * side by side. Nothing here keeps these in step.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_Dropdown
    {
        public string Value { get; set; }
        public int? SelectedKey { get; set; }
        public int? OriginalKey { get; set; }
        public CAD_DropdownEntry SelectedEntry
        {
            get; set;
        }
        public List<CAD_DropdownEntry> Entries
        {
            get;
            set;
        }
    }
    


    public class CAD_DropdownEntry
    {
        /// <summary>
        /// Nullable, so an entry may have no key, apart from its string Id.
        /// </summary>
        public int? Key { get; set; }
        public string DisplayValue { get; set; }
        public string Details { get; set; }
        public string Id { get; set; }
    }
}
