using Calbedex.Plugins.Core.Config;

/// <summary>Whole-number settings as the export package and its entries read them (0 when no configuration is loaded).</summary>
internal static partial class ConfigStore
{
    public static int GetValue(PluginConfigKey key)
    {
        return config?.GetInt(key) ?? 0;
    }
}
