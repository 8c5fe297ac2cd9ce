using System.Collections.Generic;

/// <summary>
/// The setters of the fields BoxFolder reads.
/// </summary>
public sealed partial class BoxFolder
{
    public void SetId(EntityId value) => id = value;
    public void SetParentId(EntityId? value) => parentId = value;
    public void SetCanWrite(bool value) => hasWritePermission = value;
    /// <summary>
    /// The list is stored by reference, so later changes by the caller show through the getters.
    /// </summary>
    public void SetRequiredDrawingMetadata(List<EntityId> value) => requiredDrawingMetaData = value;
    public void SetRequiredModelMetadata(List<EntityId> value) => requiredModelMetaData = value;
}
