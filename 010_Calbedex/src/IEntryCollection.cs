using System.Collections.Generic;

public interface IEntryCollection
{
    List<IPropertyGroup> GetPropertyGroups();
    int GetEntryCount(EntityId entityId);
    bool HasChanges();
    List<IDocumentSelection> GetAttachments();
}
