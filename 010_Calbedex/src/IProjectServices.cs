/*
 * Project services contract covering records, folders, measures per folder id, visibility per id,
 * sessions and project context, document id creation and deletion, plus export, element update,
 * import-request and changeset calls keyed by EntityId or long id. UpdateElements takes a long
 * version argument alongside the items.
 */
using System.Collections.Generic;

public interface IProjectServices {
    List<IPropertyRecord> GetRecords();
    IPropertyRecord GetDocumentItem(EntityId id);
    List<BoxFolder> GetFolders();
    List<BoxFileInfo> GetMeasures(long folderId);
    IVisibilityFlags GetVisibility(long id);
    ItemDescriptor OpenSession();
    IPropertyRecord GetRootItem();
    SessionMarker GetProjectContext();
    EntityId CreateDocumentId(EntityId parentId, string name);
    void DeleteDocument(EntityId id);
    ItemFilterSet GetFilterSet(long id, List<CadIdentifier> identifiers);
    Section2 ExportItems(long id, List<Record> records);
    void UpdateElements(EntityId id, ElementFilter filter, List<ViewModelItem> items, long version);
    ImportRequest CreateImportRequest(EntityId id, List<PropertyUpdate> updates);
    ModelChangeset GetChangeset(EntityId id, List<long> ids);
}
