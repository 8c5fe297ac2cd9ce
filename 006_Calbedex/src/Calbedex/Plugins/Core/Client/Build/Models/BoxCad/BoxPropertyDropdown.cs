/*
 * Holds a dropdown's entries, the selected entry and key, the original key and a value, all as
 * settable properties.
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
