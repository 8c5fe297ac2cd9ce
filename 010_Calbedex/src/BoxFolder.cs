using System.Collections.Generic;

/// <summary>
/// A Box folder with its parent, write permission and the metadata its drawings and models need.
/// </summary>
public sealed partial class BoxFolder
{
    private EntityId id;
    private EntityId? parentId;
    private bool hasWritePermission;
    private List<EntityId> requiredDrawingMetaData;
    private List<EntityId> requiredModelMetaData;

    public string Name { get; set; }

    public EntityId GetId() => id;
    public EntityId? GetParentId() => parentId;
    public bool HasWritePermission() => hasWritePermission;
    public List<EntityId> GetRequiredDrawingMetaData() => requiredDrawingMetaData;
    public List<EntityId> GetRequiredModelMetaData() => requiredModelMetaData;
}
