namespace App.Export
{
    /// <summary>
    /// Common base of the plugin's static settings holders (PluginHost, DisplayLimits).
    /// </summary>
    public abstract partial class SettingsBase2
    {
    }
}
