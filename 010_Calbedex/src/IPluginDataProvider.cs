/*
 * Read-only data source for the plugin: list getters for project content, section and key settings
 * lookups, thumbnail bytes by id, sheet filtering by id list, name aliases, and a label map keyed
 * by Plugin_AbstractData objects.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

public interface IPluginDataProvider {
    List<AssetEntry2> GetAssets();
    List<PluginStateData> GetViews();
    List<BimFileSource> GetLayers();
    List<FilterSet> GetFilterSets();
    List<DocumentRecord2> GetDocuments();
    List<PluginDataEntry> GetProducts();
    string GetProjectName();
    List<string> GetCategories();
    string GetSetting(string section, string key);
    Dictionary<string, string> GetSettingsMap(string section);
    byte[] GetThumbnail(string id);
    List<AssetEntry2> GetSheetsByIds(List<string> ids);
    string GetAlias(string name);
    Dictionary<Plugin_AbstractData, string> GetDataLabels();
}
