/*
 * Builds PluginWeb_CustomColumn entries from BoxCadProperty objects and adds, removes or replaces
 * them in a caller's list, with PropertyDefinitionMasterId as the column's identity. Each Try
 * method builds a candidate through CreateColumn, compares its id against the list, and returns
 * whether the list changed. On an empty list nothing matches, so add succeeds while remove and
 * replace return false. CreateDropdownEntry is a separate builder for dropdown entries.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal static class CustomColumnHelper
{
    /// <summary>
    /// MatchName and Name both come from the property name, so a column matches by its display
    /// name; width falls back to 100 only when null.
    /// </summary>
    internal static PluginWeb_CustomColumn CreateColumn(BoxCadProperty property, int? width)
    {
        PluginWeb_CustomColumn column = new PluginWeb_CustomColumn
        {
            ColumnWidth = (width ?? 100),
            MatchName = property.GetPropertyName(),
            ValueType = property.GetPropertyType(),
            Name = property.GetPropertyName(),
            Types = property.GetSupportedFileTypes(),
            PropertyDefinitionMasterId = property.GetPropertyDefinitionMasterID()
        };

        return column;
    }

    internal static bool TryAddColumn(List<PluginWeb_CustomColumn> columns, BoxCadProperty property, int? width)
    {
        // A null width becomes 200 here, so CreateColumn's fallback of 100 is not reached on this
        // path: TryAddColumn(list, p, null) yields ColumnWidth 200.
        PluginWeb_CustomColumn newColumn = CreateColumn(property, width ?? 200);
        // Adds only when no column shares the id, so adding the same property twice returns false
        // and leaves the first column, width included, unchanged.
        if (columns.All((PluginWeb_CustomColumn column) => (long)column.PropertyDefinitionMasterId != (long)newColumn.PropertyDefinitionMasterId))
        {
            columns.Add(newColumn);
            return true;
        }
        return false;
    }

    internal static bool TryRemoveColumn(List<PluginWeb_CustomColumn> columns, BoxCadProperty property)
    {
        PluginWeb_CustomColumn columnToRemove = CreateColumn(property, 200);
        if (columns.All((PluginWeb_CustomColumn column) => (long)column.PropertyDefinitionMasterId != (long)columnToRemove.PropertyDefinitionMasterId))
        {
            return false;
        }
        // RemoveAll drops every column with the id, so duplicates placed in the list by other
        // means all go.
        columns.RemoveAll((PluginWeb_CustomColumn column) => (long)column.PropertyDefinitionMasterId == (long)columnToRemove.PropertyDefinitionMasterId);
        return true;
    }

    internal static bool TryReplaceColumn(List<PluginWeb_CustomColumn> columns, BoxCadProperty property)
    {
        PluginWeb_CustomColumn replacementColumn = CreateColumn(property, 200);
        if (columns.All((PluginWeb_CustomColumn column) => (long)column.PropertyDefinitionMasterId != (long)replacementColumn.PropertyDefinitionMasterId))
        {
            return false;
        }
        // Only the first matching column is replaced, and the replacement gets width 200 instead
        // of keeping the old width.
        int index = columns.FindIndex((PluginWeb_CustomColumn column) => (long)column.PropertyDefinitionMasterId == (long)replacementColumn.PropertyDefinitionMasterId);
        columns[index] = replacementColumn;
        return true;
    }

    internal static BoxPropertyDropdownEntry CreateDropdownEntry(string key, string displayValue, string details, string id)
    {
        BoxPropertyDropdownEntry entry = new BoxPropertyDropdownEntry();
        entry.Key = key;
        entry.Details = details;
        entry.DisplayValue = displayValue;
        entry.Id = id;
        return entry;
    }
}
