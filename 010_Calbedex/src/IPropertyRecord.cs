/*
 * Editable property record exposing id, label, flags for enabled, visible, read-only and locked,
 * nullable parent and source ids, and child items through getter and setter pairs, with Name as a
 * get/set property.
 */
using System.Collections.Generic;

public interface IPropertyRecord {
    EntityId GetId();
    void SetId(EntityId id);
    string Name { get; set; }
    string GetLabel();
    void SetLabel(string label);
    bool IsEnabled();
    void SetEnabled(bool enabled);
    bool IsVisible();
    void SetVisible(bool visible);
    bool IsReadOnly();
    void SetReadOnly(bool readOnly);
    long? GetParentId();
    void SetParentId(long? parentId);
    List<ChildItem> GetChildren();
    void SetChildren(List<ChildItem> children);
    long? GetSourceId();
    void SetSourceId(long? sourceId);
    bool IsLocked();
    void SetLocked(bool locked);
}
