/*
 * Plugin data item that adds hidden and locked flags.
 */
using Calbedex.Plugins.Core.Shared.Models;

public sealed class PluginFlagData : Plugin_AbstractData
{
    public bool IsHidden;
    public bool IsLocked;
}
