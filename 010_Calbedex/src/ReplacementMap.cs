/*
 * Keeps a key-to-value replacement dictionary built from tuples, together with fixed marker
 * strings, and uses it to rewrite or test property text. The dictionary starts empty, so
 * ApplyReplacements, ContainsAnyKey and StartsWithAnyKey change or match nothing until
 * BuildReplacements has filled it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class ReplacementMap
{
    private string _autor;
    private readonly string _propertyToExceptions = StringResolver.ResolveString(194217167);
    private readonly string _includeChildrenPrefix = StringResolver.ResolveString(194217215);
    private readonly string _LineDataSeparator = string.Empty;
    private readonly string _plugin;
    public bool IsEnabled;
    public bool IsVisible;
    public bool IsReadOnly;
    public string Prefix;
    public string Suffix;

    public ReplacementMap()
    {
        // _plugin is readonly and set only here, so GetDefaultValue always returns null.
        this._plugin = null;
    }

    public string GetOpeningMarker() { return _propertyToExceptions; }
    public string GetClosingMarker() { return _includeChildrenPrefix; }
    public string GetEmptyText() { return _LineDataSeparator; }
    public string GetSelectedKey()
    {
        return this._autor;
    }
    public void SetSelectedKey(string value)
    {
        this._autor = value;
    }
    public string GetDefaultValue()
    {
        return this._plugin;
    }
    public Dictionary<string, string> replacements = new Dictionary<string, string>();
    public void BuildReplacements(List<Tuple<string, string>> listWithContent)
    {
        ReplacementMap legacyAPISMatterFile = this;
        List<Tuple<string, string>> list = listWithContent;
        Func<Tuple<string, string>, string> keySelector = item => item.Item1;
        Func<Tuple<string, string>, string> elementSelector = item => item.Item2;
        Func<IGrouping<string, string>, string> func = group => group.Key;
        Func<IGrouping<string, string>, string> elementSelector2 = group => group.First();
        // Grouping by Item1 and keeping each group's first Item2 lets the first value win for a
        // duplicate key: [("a","1"),("a","2")] gives {a:"1"}. The previous dictionary is replaced
        // entirely, and a null Item1 makes ToDictionary throw.
        legacyAPISMatterFile.replacements = Enumerable.ToDictionary<IGrouping<string, string>, string, string>
            (Enumerable.ToLookup<Tuple<string, string>, string, string>
                (list, keySelector, elementSelector), func,
                elementSelector2);
    }

    public string ApplyReplacements(string propertyValue)
    {
        KeyValuePair<string, string> item = default(KeyValuePair<string, string>);
        // Only the first matching key in the dictionary's enumeration order is applied, after
        // which the method returns at once.
        foreach (KeyValuePair<string, string> propertyException in this.replacements)
        {
            item = propertyException;
            // With a non-empty map, a null propertyValue throws here; with an empty map the input
            // comes back unchanged.
            if (!propertyValue.Contains(item.Key))
                continue;

            // Text before the key's first occurrence is dropped. For {"Pset":"X"} and "abcPset_1",
            // the cut gives "Pset_1" and the result is "X", the opening marker, the resolved
            // string, then "Pset_1". Replace affects every occurrence of the key.
            var nextStringToProccess = propertyValue.Substring(propertyValue
                .IndexOf(item.Key));
            propertyValue = nextStringToProccess;
            return propertyValue.Replace(item.Key,
                (item.Value + GetOpeningMarker())
                + StringResolver.ResolveString(194122046)
                + item.Key);
        }

        return propertyValue;
    }

    /// <summary>
    /// Returns false for an empty map; an empty-string key matches any name, since Contains("") is
    /// true.
    /// </summary>
    public bool ContainsAnyKey(string ifcRelPropertyName)
    {
        return replacements.Any(new
            Func<KeyValuePair<string, string>, bool>(_ =>
            ifcRelPropertyName.Contains(_.Key)));
    }
    /// <summary>
    /// Uses the same any-key test as ContainsAnyKey, but the name must start with the key.
    /// </summary>
    public bool StartsWithAnyKey(string ifcRelPropertyName)
    {
        return replacements.Any(new
            Func<KeyValuePair<string, string>, bool>(_ =>
            ifcRelPropertyName.StartsWith(_.Key)));
    }
}
