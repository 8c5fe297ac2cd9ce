using System.Collections.Generic;
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.Validation.VersionValidation;

/// <summary>
/// Holds the plugin configuration read by JsonHelper.ParseDocument; until one is loaded every
/// lookup answers as an empty configuration.
/// </summary>
internal static partial class ConfigStore
{
    private static IPluginConfig config;

    public static void SetConfig(IPluginConfig value)
    {
        config = value;
    }

    public static bool IsLoaded()
    {
        return config != null;
    }

    public static bool GetBooleanValue(PluginConfigKey key)
    {
        return config != null && config.GetBool(key);
    }

    public static string GetStringValue(PluginConfigKey key)
    {
        return config?.GetString(key) ?? string.Empty;
    }

    public static double GetDoubleValue(PluginConfigKey key)
    {
        return config?.GetDouble(key) ?? 0.0;
    }

    /// <summary>
    /// The versions licensed for the host program of this run.
    /// </summary>
    public static IReadOnlyList<PluginVersionKey> GetLicensedVersions()
    {
        return config?.GetList(ProjectContext.GetCadProgram()) ?? new List<PluginVersionKey>().AsReadOnly();
    }
}
