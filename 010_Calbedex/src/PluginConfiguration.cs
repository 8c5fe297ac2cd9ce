/*
 * Answers typed configuration lookups by key, first from plugin definitions for the current CAD
 * program and version, then from a text cache. GetString is the single lookup path:
 * FindPluginValue scans definitions whose Type equals ProjectContext.GetCadProgram() and accepts a
 * value only if IsValidForCurrentVersion passes; otherwise GetTrimmedValue reads the cache.
 * GetBool, GetInt and GetDouble parse GetString's result. The three collections are held by
 * reference, so setters replace them and getters hand out the live instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.Validation.VersionValidation;

internal sealed class PluginConfiguration : IPluginConfig
{
    /// <summary>
    /// Fallback source for GetString, read only when no plugin definition supplies a non-blank
    /// accepted value.
    /// </summary>
    private KeyedDictionary<string> textCache = new KeyedDictionary<string>();

    private Dictionary<CadProgram, List<PluginVersionKey>> cadListsByProgram = new Dictionary<CadProgram, List<PluginVersionKey>>();

    private List<PluginDefinition> pluginDefinitions = new List<PluginDefinition>();

    public KeyedDictionary<string> GetTextCache()
    {
        return textCache;
    }

    public void SetTextCache(KeyedDictionary<string> value)
    {
        textCache = value;
    }

    public Dictionary<CadProgram, List<PluginVersionKey>> GetCadListsByProgram()
    {
        return cadListsByProgram;
    }

    public void SetCadListsByProgram(Dictionary<CadProgram, List<PluginVersionKey>> value)
    {
        cadListsByProgram = value;
    }

    public List<PluginDefinition> GetPluginDefinitions()
    {
        return pluginDefinitions;
    }

    public void SetPluginDefinitions(List<PluginDefinition> value)
    {
        pluginDefinitions = value;
    }

    public string GetString(PluginConfigKey key)
    {
        string keyName = key.ToString();
        string value = FindPluginValue(keyName);
        // A blank definition value, including one discarded by the version check, falls through to
        // the cache.
        if (string.IsNullOrWhiteSpace(value))
        {
            value = GetTrimmedValue(GetTextCache(), keyName);
        }
        return value;
    }

    public bool GetBool(PluginConfigKey key)
    {
        string value = GetString(key);
        // Blank yields false; other text goes to bool.Parse, which accepts only true or false
        // ignoring case and throws on values such as "yes" or "1".
        return !string.IsNullOrWhiteSpace(value) && bool.Parse(value);
    }

    public int GetInt(PluginConfigKey key)
    {
        int result = 0;
        string value = GetString(key);
        if (!string.IsNullOrWhiteSpace(value))
        {
            // A failed parse leaves result at 0, so "12.5" or "abc" give 0, the same as a missing
            // key.
            int.TryParse(value, out result);
        }
        return result;
    }

    public double GetDouble(PluginConfigKey key)
    {
        double result = 0.0;
        string value = GetString(key);
        if (!string.IsNullOrWhiteSpace(value))
        {
            // This overload parses with the current culture, so whether "1.5" or "1,5" is read as
            // one and a half depends on it; failures give 0.0.
            double.TryParse(value, out result);
        }
        return result;
    }

    public IReadOnlyList<PluginVersionKey> GetList(CadProgram program)
    {
        if (!GetCadListsByProgram().TryGetValue(program, out var list))
        {
            // A program with no entry gets an empty list; a found list is wrapped rather than
            // copied, so later changes to it show through.
            return new List<PluginVersionKey>().AsReadOnly();
        }
        return list.AsReadOnly();
    }

    private string FindPluginValue(string keyName)
    {
        string value = string.Empty;
        List<PluginDefinition> definitions = GetPluginDefinitions();
        IEnumerable<PluginDefinition> matching = from definition in definitions
                                                 where definition.Type == ProjectContext.GetCadProgram()
                                                 select definition;
        // Definitions are tried in list order; the first with a non-blank value that passes the
        // version check wins, while a blank or rejected value lets the scan go on, so an
        // unaccepted value ends as empty.
        foreach (PluginDefinition definition in matching.ToList())
        {
            value = GetTrimmedValue(definition.PluginConfigurations, keyName);
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (IsValidForCurrentVersion(definition))
                {
                    break;
                }
                value = string.Empty;
            }
        }
        return value;
    }

    private static string GetTrimmedValue(Dictionary<string, string> values, string keyName)
    {
        if (values == null)
        {
            return string.Empty;
        }
        if (!values.TryGetValue(keyName, out var value))
        {
            return string.Empty;
        }
        return value.Trim();
    }

    /// <summary>
    /// Valid when the pair matches its validity kind, e.g. with current version 3: Version 3
    /// VersionExactly, Version 2 HigherThanVersion, or Version 4 LowerThanVersion all pass; any
    /// other kind never passes.
    /// </summary>
    private bool IsValidForCurrentVersion(PluginDefinition definition)
    {
        PluginVersion currentVersion = ProjectContext.GetCurrentVersion();
        // VersionOrHigher passes when definition.Version <= current and VersionOrLower when it is
        // >=, so with current version 3 a Version 3 definition passes under both, while Version 4
        // passes only under VersionOrLower.
        if (!(definition.Version == currentVersion && definition.ConfigValidity == PluginDefinition.PluginConfigurationValidity.VersionExactly) && (!(definition.Version <= currentVersion) || definition.ConfigValidity != PluginDefinition.PluginConfigurationValidity.VersionOrHigher) && (!(definition.Version < currentVersion) || definition.ConfigValidity != PluginDefinition.PluginConfigurationValidity.HigherThanVersion) && (!(definition.Version >= currentVersion) || definition.ConfigValidity != PluginDefinition.PluginConfigurationValidity.VersionOrLower) && (!(definition.Version > currentVersion) || definition.ConfigValidity != PluginDefinition.PluginConfigurationValidity.LowerThanVersion))
        {
            return false;
        }
        return true;
    }
}
