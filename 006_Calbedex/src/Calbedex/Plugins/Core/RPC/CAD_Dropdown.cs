using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Hold the key-value pair for the dropdown property
    /// </summary>
    public class CAD_Dropdown
    {
        /// <summary>
        /// The text/value of the selected dropdown. Generally used as display value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The string represenation of the Key for the selected dropdown.
        /// </summary>
        public string SelectedKey { get; set; }

        /// <summary>
        /// The string represenation of the saved Key for the selected dropdown.
        /// </summary>
        public string OriginalKey { get; set; }

        /// <summary>
        /// The selected entry
        /// </summary>
        public CAD_DropdownEntry SelectedEntry { get; set; }

        /// <summary>
        /// A list of the options of the dropdwon property.
        /// </summary>
        public List<CAD_DropdownEntry> Entries { get; set; }
    }
}
