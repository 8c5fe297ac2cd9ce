using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
	/// <summary>
	/// Represents a dropdown is a specific BoxCad Property
	/// </summary>
	public class BoxPropertyDropdown
	{
		/// <summary>
		/// This property is the value that will be set or is currently set
		/// This is based on SelectedKey but will only be set, if the SelectedEntry is null (e.g. when checked via Javscript)
		/// </summary>
		public string Value { get; set; }

		/// <summary>
		/// The selected key which is associated with an entry in the list
		/// The selected key is set from Javascript when an item is selected
		/// </summary>
		public string SelectedKey { get; set; }
        /// <summary>
        /// Keeping copy of the original selected value.
        /// </summary>
        public string OriginalKey { get; set; }

		/// <summary>
		/// The selected entry, as the JS is not able to build a full object, this is set from the SelectedKey.
		/// </summary>
		public BoxPropertyDropdownEntry SelectedEntry { get; set; }

		/// <summary>
		/// All possible entries of the dropdown
		/// </summary>
		public List<BoxPropertyDropdownEntry> Entries { get; set; }
	}
}
