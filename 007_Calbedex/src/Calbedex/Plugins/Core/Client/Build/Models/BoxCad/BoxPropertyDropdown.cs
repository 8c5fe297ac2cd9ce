using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    /// <summary>
    /// Represents a TypeResource collection on the Build Client.
    /// If TypeResource LIST_OBJ it creates a dropdown, that can have its list
    /// filtered by a search query 
    /// Also supports multiselect IDEN_M
    /// </summary>
    public class BoxPropertyDropdown
    {
        /// <summary>
        /// Gets or sets the value. This gets the original keys of the selected entries
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the selected key.
        /// It will be the original value for dropdowns that doesnt have custom keys.
        /// But will be the path for Account objects as they tend to work based on path
        /// on the rest apis.
        /// </summary>
        public string SelectedKey { get; set; }

        /// <summary>
        /// Gets or sets the original key.
        /// </summary>
        public string OriginalKey { get; set; }

        /// <summary>
        /// Gets or sets the selected entry.
        /// </summary>
        public BoxPropertyDropdownEntry SelectedEntry { get; set; }

        /// <summary>
        /// Gets or sets the entries.
        /// </summary>
        public List<BoxPropertyDropdownEntry> Entries { get; set; }
    }
}
