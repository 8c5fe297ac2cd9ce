/*
 * Converts between SettingEntry and KeyValueStringString in both directions by copying Key and
 * Value; a null input gives null either way.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

internal static class KeyValueMapping
{
    internal static KeyValueStringString ToKeyValueStringString(this SettingEntry entry)
    {
        if (entry == null)
        {
            return null;
        }
        return new KeyValueStringString(entry.Key, entry.Value);
    }

    internal static SettingEntry ToKeyValueItem(this KeyValueStringString pair)
    {
        if (pair == null)
        {
            return null;
        }
        // Key and Value are copied as they are, with no checks.
        var entry = new SettingEntry();
        entry.Key = pair.Key;
        entry.Value = pair.Value;
        return entry;
    }
}
