namespace Calbedex.Plugins.Core.Config
{
    /// <summary>
    /// A plug-in setting read as a flag (by the Box/CAD building page).
    /// </summary>
    internal static class PluginConfigKeyExtensions
    {
        public static bool GetBoolean(this PluginConfigKey key)
        {
            return ConfigStore.GetBooleanValue(key);
        }
    }
}
