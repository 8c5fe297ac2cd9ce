/// <summary>
/// Plugin data with flags for showing hidden and locked items.
/// </summary>
public sealed class PluginSettingsData : Calbedex.Plugins.Core.Shared.Models.Plugin_AbstractData
{
    public bool ShowHidden;

    public bool ShowLocked;
}
