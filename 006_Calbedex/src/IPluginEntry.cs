/*
 * Entry for a plugin item with an id, name, path, enabled, visible, default and active flags, a
 * list of features, and optional project and folder ids, where each value has its own getter and
 * setter.
 */
using System.Collections.Generic;

public interface IPluginEntry
{
    BuildingBaseId GetId();
    void SetId(BuildingBaseId id);
    string Name { get; set; }
    string GetPath();
    void SetPath(string path);
    bool IsEnabled();
    void SetEnabled(bool value);
    bool IsVisible();
    void SetVisible(bool value);
    bool IsDefault();
    void SetDefault(bool value);
    /// <summary>
    /// The ids are nullable, so null means that no project or folder is set.
    /// </summary>
    long? GetProjectId();
    void SetProjectId(long? projectId);
    List<PluginFeature> GetFeatures();
    void SetFeatures(List<PluginFeature> features);
    long? GetFolderId();
    void SetFolderId(long? folderId);
    bool IsActive();
    void SetActive(bool value);
}
