/*
 * Pairs a plugin with one bbc item per custom entry; each item is built from the plugin, the
 * custom and its list position as a string.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Shared.Models;

internal sealed class PluginItemGroup
{
    private readonly string _guid;
    public IReadOnlyList<bbc> items;
    private readonly Plugin_AbstractData _plugin;
    public bool isSelected;

    public PluginItemGroup(Plugin_AbstractData plugin, List<bft> customs)
    {
        _plugin = plugin;
        // The GUID is read once here, so later changes to the plugin's Guid are not reflected.
        _guid = plugin.Guid;
        items = SetCustoms(customs);
    }

    private List<bbc> SetCustoms(List<bft> customs) =>
        customs.Select((custom, index) => new bbc(GetPluginData(), custom,
            index.ToString())).ToList();

    public string GetGuid() => _guid;

    public Plugin_AbstractData GetPluginData() => _plugin;
}
