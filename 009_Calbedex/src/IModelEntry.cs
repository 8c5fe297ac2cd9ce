/*
 * Model entry with paired getters and setters for its model id, name, label, and visible, locked,
 * hidden and default flags. Its parent id and order are nullable. It also holds a list of child
 * features, which can be read or replaced as a whole.
 */
using System.Collections.Generic;

public interface IModelEntry
{
    BimBuildingId GetModel();
    void SetModel(BimBuildingId model);
    string Name { get; set; }
    string GetLabel();
    void SetLabel(string label);
    bool IsVisible();
    void SetVisible(bool visible);
    bool IsLocked();
    void SetLocked(bool locked);
    bool IsHidden();
    void SetHidden(bool hidden);
    long? GetParentId();
    void SetParentId(long? parentId);
    List<PluginFeature> GetChildren();
    void SetChildren(List<PluginFeature> children);
    long? GetOrder();
    void SetOrder(long? order);
    bool IsDefault();
    void SetDefault(bool isDefault);
}
