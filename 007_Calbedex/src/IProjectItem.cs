/// <summary>
/// Project item with getter and setter pairs for id, description, visibility, editability, lock,
/// parent id, features, sort order and selection, plus a Name property. Parent id and sort order
/// are nullable, so an item can have neither.
/// </summary>
public interface IProjectItem
{
    EntityId GetEntityId();

    void SetEntityId(EntityId id);

    string Name { get; set; }

    string GetDescription();

    void SetDescription(string description);

    bool IsVisible();

    void SetVisible(bool visible);

    bool IsEditable();

    void SetEditable(bool editable);

    bool IsLocked();

    void SetLocked(bool locked);

    System.Nullable<long> GetParentId();

    void SetParentId(System.Nullable<long> parentId);

    System.Collections.Generic.List<PluginFeature> GetFeatures();

    void SetFeatures(System.Collections.Generic.List<PluginFeature> features);

    System.Nullable<long> GetSortOrder();

    void SetSortOrder(System.Nullable<long> sortOrder);

    bool IsSelected();

    void SetSelected(bool selected);
}
