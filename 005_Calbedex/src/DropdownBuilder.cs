/*
 * Builds BoxPropertyDropdown instances from plain strings, plugin data items, option items and
 * levels. All four builders follow the same steps: make one entry per item through
 * DropdownEntryFactory, attach the list with DropdownExtensions.SetEntries, then select the first
 * entry if nothing is selected yet. AddEntry appends a single entry to an existing dropdown.
 * FormatValueLabel builds the display text for level entries from a name and a number.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Shared.Models;

internal static class DropdownBuilder {
    public static void AddEntry(this BoxPropertyDropdown dropdown, string id, string text, string description, string value) {
        dropdown.Entries.Add(DropdownEntryFactory.Create(id, text, description, value));
    }

    public static BoxPropertyDropdown FromItems(List<string> items) {
        List<BoxPropertyDropdownEntry> entries = new List<BoxPropertyDropdownEntry>();
        foreach (string item in items) {
            // The entry id is the string's hash code in decimal, so equal strings get equal ids; a
            // null list or null item throws here.
            entries.Add(DropdownEntryFactory.Create(item.GetHashCode().ToString(), item, null, item));
        }

        BoxPropertyDropdown dropdown = new BoxPropertyDropdown();
        DropdownExtensions.SetEntries(dropdown, entries);
        // The ?? keeps any selection SetEntries may have made; otherwise the first entry is
        // chosen, or null when the list is empty.
        dropdown.SelectedEntry = dropdown.SelectedEntry ?? entries.FirstOrDefault();
        return dropdown;
    }

    public static BoxPropertyDropdown FromItems<T>(List<T> items) where T : Plugin_AbstractData {
        List<BoxPropertyDropdownEntry> entries = new List<BoxPropertyDropdownEntry>();
        // This overload alone accepts a null list, returning an empty dropdown with no selection.
        if (items != null) {
            foreach (T item in items) {
                // The id comes from the item's hash code, the shown text is its Name and the
                // stored value is its Guid.
                entries.Add(DropdownEntryFactory.Create(((object) item).GetHashCode().ToString(), item.Name, null, item.Guid));
            }
        }

        BoxPropertyDropdown dropdown = new BoxPropertyDropdown();
        DropdownExtensions.SetEntries(dropdown, entries);
        dropdown.SelectedEntry = dropdown.SelectedEntry ?? entries.FirstOrDefault();
        return dropdown;
    }

    public static BoxPropertyDropdown FromNamedEntries(List<PluginOptions> items) {
        List<BoxPropertyDropdownEntry> entries = new List<BoxPropertyDropdownEntry>();
        foreach (PluginOptions item in items) {
            // The shown text is Name while the stored value is GetLabel(), so two options may
            // share a visible text yet carry different values.
            entries.Add(DropdownEntryFactory.Create(item.GetHashCode().ToString(), item.Name, null, item.GetLabel()));
        }

        BoxPropertyDropdown dropdown = new BoxPropertyDropdown();
        DropdownExtensions.SetEntries(dropdown, entries);
        dropdown.SelectedEntry = dropdown.SelectedEntry ?? entries.FirstOrDefault();
        return dropdown;
    }

    public static BoxPropertyDropdown FromValueItems(List<CalbedexLevel> levels) {
        List<BoxPropertyDropdownEntry> entries = new List<BoxPropertyDropdownEntry>();
        foreach (CalbedexLevel level in levels) {
            string name = level.Name;
            double? elevation = level.GetElevation();
            // A level without an elevation makes elevation.Value throw InvalidOperationException.
            string label = FormatValueLabel(name, elevation.Value);
            // Unlike the other builders, the id comes from the formatted guid, so it is tied to
            // the level itself rather than to a hash code.
            entries.Add(DropdownEntryFactory.Create(IdFormatter.Format(level.GetGuid()).ToString(), label, null, level.GetGuid()));
        }

        BoxPropertyDropdown dropdown = new BoxPropertyDropdown();
        DropdownExtensions.SetEntries(dropdown, entries);
        dropdown.SelectedEntry = dropdown.SelectedEntry ?? entries.FirstOrDefault();
        return dropdown;
    }

    /// <summary>
    /// The number is formatted with a cached format string under the invariant culture, so the
    /// decimal separator never follows the user's locale.
    /// </summary>
    public static string FormatValueLabel(string name, double value) {
        return name
            + ResourceStringCache.GetString(-1250908523)
            + value.ToString(ResourceStringCache.GetString(-1250908510), CultureInfo.InvariantCulture)
            + ResourceStringCache.GetString(-1250908487);
    }
}
