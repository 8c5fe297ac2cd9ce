/*
 * Helpers for keys and dropdown models: pick one name combination by index, strip a path to its
 * base file name, hash a key with a fixed seed, and map a property group and selected item into a
 * BoxPropertyDropdown.
 */
using System.IO;
using System.Linq;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal static class KeyHelpers
{
    public static string SplitAt(string first, string second, int index)
    {
        if (second != null)
        {
            // ElementAt throws when index is past the last combination; a null second returns
            // first for any index.
            return NameCombinator.CombinePairs(first, second).ElementAt(index);
        }
        return first;
    }

    public static string GetBaseName(string path)
    {
        return Path.GetFileNameWithoutExtension(path);
    }

    public static int HashKey(string key)
    {
        // The constant product wraps in unchecked arithmetic, and a null key throws.
        return unchecked(-1407724873 * -1521134295) + key.GetHashCode();
    }

    public static BoxPropertyDropdown BuildDropdown(IPropertyGroup group, IDatedItem selected)
    {
        // A null group or property list gives null Entries. A null selected leaves both keys null
        // but still yields a non-null SelectedEntry. Each entry uses its key for both Key and Id.
        return new BoxPropertyDropdown
        {
            OriginalKey = selected?.GetPair().Key,
            SelectedKey = selected?.GetPair().Key,
            Entries = (group == null) ? null : group.GetProperties()?.Select((KeyValueStringString entry) => new BoxPropertyDropdownEntry
            {
                Key = entry?.Key,
                DisplayValue = entry?.Value,
                Id = entry?.Key
            }).ToList(),
            SelectedEntry = new BoxPropertyDropdownEntry
            {
                Id = selected?.GetPair().Key,
                DisplayValue = selected?.GetPair().Value,
                Key = selected?.GetPair().Key
            }
        };
    }
}
