/*
 * Mutable filter entry holding an id, name, description, visibility, lock, selection, parent id,
 * child modules, order and expanded state. Name is its only property; every other value is read
 * and written through a pair of get and set methods.
 */
using System.Collections.Generic;

public interface IFilterItem
{
    EntityId GetId();
    void SetId(EntityId id);
    string Name { get; set; }
    string GetDescription();
    void SetDescription(string description);
    bool IsVisible();
    void SetVisible(bool visible);
    bool IsLocked();
    void SetLocked(bool locked);
    bool IsSelected();
    void SetSelected(bool selected);
    long? GetParentId();
    void SetParentId(long? parentId);
    List<ProjectModule> GetChildren();
    void SetChildren(List<ProjectModule> children);
    long? GetOrder();
    void SetOrder(long? order);
    bool IsExpandedState();
    void SetExpandedState(bool expanded);
}
