/*
 * Holds the state of a dropdown property: a value string, selected and original keys, the selected
 * entry and its list of entries. The setters store values without checks, so nothing here keeps
 * SelectedKey, SelectedEntry and Entries consistent with one another; callers must keep them in
 * step.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
	public class BoxPropertyDropdown
	{
		private string value;

		private string selectedKey;

		private string originalKey;

		private BoxPropertyDropdownEntry selectedEntry;

		/// <summary>
		/// Null until assigned; the getter returns the same list, so adding or removing entries
		/// through it changes this object.
		/// </summary>
		private List<BoxPropertyDropdownEntry> entries;

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public string SelectedKey
		{
			get
			{
				return this.selectedKey;
			}
			set
			{
				this.selectedKey = value;
			}
		}

		public string OriginalKey
		{
			get
			{
				return this.originalKey;
			}
			set
			{
				this.originalKey = value;
			}
		}

		public BoxPropertyDropdownEntry SelectedEntry
		{
			get
			{
				return this.selectedEntry;
			}
			set
			{
				this.selectedEntry = value;
			}
		}

		public List<BoxPropertyDropdownEntry> Entries
		{
			get
			{
				return this.entries;
			}
			set
			{
				this.entries = value;
			}
		}
	}
}
