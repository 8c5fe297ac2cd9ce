/*
 * Replaces a dropdown's entries and, if a key is already selected, copies the matching entry's
 * display value into Value so the shown text follows the new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

internal static class BoxPropertyDropdownExtensions
{
	public static void SetDropdownEntries(this BoxPropertyDropdown dropdown, List<BoxPropertyDropdownEntry> entries)
	{
		dropdown.Entries = entries;
		if (!string.IsNullOrEmpty(dropdown.SelectedKey))
		{
			// SingleOrDefault throws if two entries share the selected key. A missing key throws
			// only after Entries has already been replaced.
			BoxPropertyDropdownEntry boxPropertyDropdownEntry = entries.SingleOrDefault((BoxPropertyDropdownEntry e) => e.Key == dropdown.SelectedKey);
			if (boxPropertyDropdownEntry == null)
			{
				throw new ArgumentOutOfRangeException(StringResolver.ResolveString(194168599), StringResolver.ResolveString(194168586));
			}
			string displayValue = boxPropertyDropdownEntry.DisplayValue;

			dropdown.Value = displayValue;
		}
	}
}
