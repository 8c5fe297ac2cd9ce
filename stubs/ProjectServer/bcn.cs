// Stand-in for the cloud service's project-services client (bcn, an IProjectServices), whose server
// address is a hidden string: no server is reached. No built code calls any of its members, so each
// says that it is not served.
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal sealed class bcn : IProjectServices
{
    public bcn(string serviceUrl, string hostName, CadProgram program, EntityId projectId)
    {
    }

    public List<IPropertyRecord> GetRecords() => throw ck.NotServed();
    public IPropertyRecord GetDocumentItem(EntityId id) => throw ck.NotServed();
    public List<BoxFolder> GetFolders() => throw ck.NotServed();
    public List<BoxFileInfo> GetMeasures(long folderId) => throw ck.NotServed();
    public IVisibilityFlags GetVisibility(long id) => throw ck.NotServed();
    public ItemDescriptor OpenSession() => throw ck.NotServed();
    public IPropertyRecord GetRootItem() => throw ck.NotServed();
    public SessionMarker GetProjectContext() => throw ck.NotServed();
    public EntityId CreateDocumentId(EntityId parentId, string name) => throw ck.NotServed();
    public void DeleteDocument(EntityId id) => throw ck.NotServed();
    public ItemFilterSet GetFilterSet(long id, List<CadIdentifier> identifiers) => throw ck.NotServed();
    public Section2 ExportItems(long id, List<Record> records) => throw ck.NotServed();
    public void UpdateElements(EntityId id, ElementFilter filter, List<ViewModelItem> items, long version) => throw ck.NotServed();
    public ImportRequest CreateImportRequest(EntityId id, List<PropertyUpdate> updates) => throw ck.NotServed();
    public ModelChangeset GetChangeset(EntityId id, List<long> ids) => throw ck.NotServed();
}
