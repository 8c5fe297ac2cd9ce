using System;
using System.Collections.Generic;

/// <summary>
/// A Box user as an editable record: the IPropertyRecord values and the three user flags BoxUserMapping
/// sets.
/// </summary>
internal sealed class BoxUserBuilder : IPropertyRecord
{
    private EntityId id;
    private string label;
    private bool enabled;
    private bool visible;
    private bool readOnly;
    private long? parentId;
    private List<ChildItem> children;
    private long? sourceId;
    private bool locked;
    /// <summary>
    /// lastUsedByUser, boxFolderRequired and hasBoxFolders have setters only; nothing in this class
    /// reads them back.
    /// </summary>
    private DateTime? lastUsedByUser;
    private bool boxFolderRequired;
    private bool hasBoxFolders;

    /// <summary>
    /// Name is a plain property, kept apart from label, which has its own accessors.
    /// </summary>
    public string Name { get; set; }

    public EntityId GetId() => id;
    public void SetId(EntityId value) => id = value;
    public string GetLabel() => label;
    public void SetLabel(string value) => label = value;
    public bool IsEnabled() => enabled;
    public void SetEnabled(bool value) => enabled = value;
    public bool IsVisible() => visible;
    public void SetVisible(bool value) => visible = value;
    public bool IsReadOnly() => readOnly;
    public void SetReadOnly(bool value) => readOnly = value;
    public long? GetParentId() => parentId;
    public void SetParentId(long? value) => parentId = value;
    public List<ChildItem> GetChildren() => children;
    /// <summary>
    /// The list is stored by reference; GetChildren returns that same list.
    /// </summary>
    public void SetChildren(List<ChildItem> value) => children = value;
    public long? GetSourceId() => sourceId;
    public void SetSourceId(long? value) => sourceId = value;
    public bool IsLocked() => locked;
    public void SetLocked(bool value) => locked = value;
    public void SetLastUsedByUser(DateTime? value) => lastUsedByUser = value;
    public void SetBoxFolderRequired(bool value) => boxFolderRequired = value;
    public void SetHasBoxFolders(bool value) => hasBoxFolders = value;
}
