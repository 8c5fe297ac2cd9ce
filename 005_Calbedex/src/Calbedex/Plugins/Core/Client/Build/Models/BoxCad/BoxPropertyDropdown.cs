using System.Collections.Generic;

#pragma warning disable 1591

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    /// <summary>
    /// A selected dropdown in box CAD viewer
    /// </summary>
    public class BoxPropertyDropdown
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value
        {
            // Plain settable holder; nothing here keeps Value, SelectedKey and SelectedEntry in
            // step with each other.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string SelectedKey
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the original key.
        /// </summary>
        /// <value>
        /// The original key.
        /// </value>
        public string OriginalKey
        {
            // Kept beside SelectedKey so the key that was first set stays available after the
            // selection changes.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selected entry.
        /// </summary>
        /// <value>
        /// The selected entry.
        /// </value>
        public BoxPropertyDropdownEntry SelectedEntry
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list of entries.
        /// </summary>
        /// <value>
        /// The entries.
        /// </value>
        public List<BoxPropertyDropdownEntry> Entries
        {
            // Not initialised, so Entries stays null until it is assigned; callers must check
            // before enumerating.
            get;
            set;
        }
    }
}
