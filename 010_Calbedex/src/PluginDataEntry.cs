/*
 * Plugin data entry that adds active and hidden flags to Plugin_AbstractData.
 */
using Calbedex.Plugins.Core.Shared.Models;

public sealed class PluginDataEntry : Plugin_AbstractData {
    public bool IsActive;
    public bool IsHidden;
}
