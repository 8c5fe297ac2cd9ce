/*
 * Builds BoxPropertyDropdown objects from lists of strings, data objects, state items or records.
 * Each builder turns every item into an entry through CustomColumnHelper.CreateDropdownEntry,
 * installs the list with SetDropdownEntries, and then selects the first entry if nothing is
 * selected yet.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Shared.Models;

internal static class DropdownBuilder
{
	/// <summary>
	/// Appends straight to Entries and passes all four arguments through unchanged, so no selection
	/// is set here.
	/// </summary>
	public static void AddEntry(this BoxPropertyDropdown dropdown, string key, string text, string id, string value)
	{
		dropdown.Entries.Add(CustomColumnHelper.CreateDropdownEntry(key, text, id, value));
	}

	/// <summary>
	/// The list must be non-null, since this overload has no null check. A null element also fails
	/// when GetHashCode is called on it.
	/// </summary>
	public static BoxPropertyDropdown FromData(System.Collections.Generic.List<string> values)
	{
		string current = null;
		System.Collections.Generic.List<BoxPropertyDropdownEntry> entries = new System.Collections.Generic.List<BoxPropertyDropdownEntry>();
		foreach (string value in values)
		{
			current = value;
			// The key is the string's hash code, so duplicate strings get the same key. The text
			// and the value are both the string itself, and the id is null.
			entries.Add(CustomColumnHelper.CreateDropdownEntry(current.GetHashCode().ToString(), current, null, current));
		}
		BoxPropertyDropdown dropdown = new BoxPropertyDropdown();
		BoxPropertyDropdownExtensions.SetDropdownEntries(dropdown, entries);
		BoxPropertyDropdown target = dropdown;
		// Keeps any selection that SetDropdownEntries left in place. On an empty list
		// FirstOrDefault gives null, so the dropdown ends up with no selection.
		target.SelectedEntry = target.SelectedEntry ?? System.Linq.Enumerable.FirstOrDefault(entries);
		return dropdown;
	}

	/// <summary>
	/// A null list gives a dropdown with no entries. Each entry's key is the object's hash code,
	/// its text is Name and its value is Guid.
	/// </summary>
	public static BoxPropertyDropdown FromData<T>(System.Collections.Generic.List<T> items) where T : Plugin_AbstractData
	{
		T current = null;
		System.Collections.Generic.List<BoxPropertyDropdownEntry> entries = new System.Collections.Generic.List<BoxPropertyDropdownEntry>();
		if (items != null)
		{
			foreach (T item in items)
			{
				current = item;
				entries.Add(CustomColumnHelper.CreateDropdownEntry(current.GetHashCode().ToString(), current.Name, null, current.Guid));
			}
		}
		BoxPropertyDropdown dropdown = new BoxPropertyDropdown();
		BoxPropertyDropdownExtensions.SetDropdownEntries(dropdown, entries);
		BoxPropertyDropdown target = dropdown;
		target.SelectedEntry = target.SelectedEntry ?? System.Linq.Enumerable.FirstOrDefault(entries);
		return dropdown;
	}

	public static BoxPropertyDropdown FromNamedItems(System.Collections.Generic.List<PluginStateData> items)
	{
		PluginStateData current = null;
		System.Collections.Generic.List<BoxPropertyDropdownEntry> entries = new System.Collections.Generic.List<BoxPropertyDropdownEntry>();
		foreach (PluginStateData item in items)
		{
			current = item;
			// The text comes from Name and the stored value comes from GetTitle().
			entries.Add(CustomColumnHelper.CreateDropdownEntry(current.GetHashCode().ToString(), current.Name, null, current.GetTitle()));
		}
		BoxPropertyDropdown dropdown = new BoxPropertyDropdown();
		BoxPropertyDropdownExtensions.SetDropdownEntries(dropdown, entries);
		BoxPropertyDropdown target = dropdown;
		target.SelectedEntry = target.SelectedEntry ?? System.Linq.Enumerable.FirstOrDefault(entries);
		return dropdown;
	}

	/// <summary>
	/// The list must be non-null, and GetAmount must return a value for every record. Amount.Value
	/// throws InvalidOperationException when the amount is null.
	/// </summary>
	public static BoxPropertyDropdown FromMeasurements(System.Collections.Generic.List<DocumentRecord> records)
	{
		DocumentRecord current = null;
		System.Collections.Generic.List<BoxPropertyDropdownEntry> entries = new System.Collections.Generic.List<BoxPropertyDropdownEntry>();
		foreach (DocumentRecord record in records)
		{
			current = record;
			string name = current.Name;
			double? amount = current.GetAmount();
			string text = DropdownBuilder.FormatWithValue(name, amount.Value);
			// The key hashes the description rather than the object, so records with equal
			// descriptions share a key.
			entries.Add(CustomColumnHelper.CreateDropdownEntry(KeyHelpers.HashKey(current.GetDescription()).ToString(), text, null, current.GetDescription()));
		}
		BoxPropertyDropdown dropdown = new BoxPropertyDropdown();
		BoxPropertyDropdownExtensions.SetDropdownEntries(dropdown, entries);
		BoxPropertyDropdown target = dropdown;
		target.SelectedEntry = target.SelectedEntry ?? System.Linq.Enumerable.FirstOrDefault(entries);
		return dropdown;
	}

	/// <summary>
	/// Joins the name, a resolved separator, the value and a resolved suffix. The value is
	/// formatted with a resolved format string under the invariant culture, so its decimal
	/// separator does not follow the user's locale.
	/// </summary>
	public static string FormatWithValue(string name, double value)
	{
		string result = name + StringResolver.ResolveString(194190403) + value.ToString(StringResolver.ResolveString(194190452), System.Globalization.CultureInfo.InvariantCulture) + StringResolver.ResolveString(194190447);
		return result;
	}
}
