public interface IMappingEntry
{
    EntityId GetKey();
    void SetKey(EntityId p0);
    string Name { get; set; }
    string GetLabel();
    void SetLabel(string p0);
    bool GetIsEnabled();
    void SetIsEnabled(bool p0);
    bool GetIsSelected();
    void SetIsSelected(bool p0);
    bool GetIsRequired();
    void SetIsRequired(bool p0);
    /// <summary>
    /// ParentId and SortOrder are nullable longs, so implementers and callers must handle an entry
    /// with no parent or no set order.
    /// </summary>
    System.Nullable<long> GetParentId();
    void SetParentId(System.Nullable<long> p0);
    System.Collections.Generic.List<ModuleKind> GetChildren();
    void SetChildren(System.Collections.Generic.List<ModuleKind> p0);
    System.Nullable<long> GetSortOrder();
    void SetSortOrder(System.Nullable<long> p0);
    bool GetIsExpanded();
    void SetIsExpanded(bool p0);
}
