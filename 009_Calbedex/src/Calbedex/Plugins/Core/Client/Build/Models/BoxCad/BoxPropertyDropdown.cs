/*
 * Holds a dropdown property's state: a value, selected and original keys, the selected entry and
 * the list of available entries.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxPropertyDropdown
    {
        public string Value { get; set; }
        public string SelectedKey { get; set; }
        public string OriginalKey { get; set; }
        public BoxPropertyDropdownEntry SelectedEntry { get; set; }
        public List<BoxPropertyDropdownEntry> Entries { get; set; }
    }
}
