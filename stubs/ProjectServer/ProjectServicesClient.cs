// Stand-in for the cloud service's project-services client (an IProjectServices), whose server
// address is a hidden string: no server is reached. No built code calls any of its members, so each
// says that it is not served.
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal sealed class ProjectServicesClient : IProjectServices
{
    public ProjectServicesClient(string serviceUrl, string hostName, CadProgram program, EntityId projectId)
    {
    }

    public List<IPropertyRecord> GetRecords() => throw SessionClient.NotServed();
    public IPropertyRecord GetDocumentItem(EntityId id) => throw SessionClient.NotServed();
    public List<BoxFolder> GetFolders() => throw SessionClient.NotServed();
    public List<BoxFileInfo> GetMeasures(long folderId) => throw SessionClient.NotServed();
    public IVisibilityFlags GetVisibility(long id) => throw SessionClient.NotServed();
    public ItemDescriptor OpenSession() => throw SessionClient.NotServed();
    public IPropertyRecord GetRootItem() => throw SessionClient.NotServed();
    public SessionMarker GetProjectContext() => throw SessionClient.NotServed();
    public EntityId CreateDocumentId(EntityId parentId, string name) => throw SessionClient.NotServed();
    public void DeleteDocument(EntityId id) => throw SessionClient.NotServed();
    public ItemFilterSet GetFilterSet(long id, List<CadIdentifier> identifiers) => throw SessionClient.NotServed();
    public Section2 ExportItems(long id, List<Record> records) => throw SessionClient.NotServed();
    public void UpdateElements(EntityId id, ElementFilter filter, List<ViewModelItem> items, long version) => throw SessionClient.NotServed();
    public ImportRequest CreateImportRequest(EntityId id, List<PropertyUpdate> updates) => throw SessionClient.NotServed();
    public ModelChangeset GetChangeset(EntityId id, List<long> ids) => throw SessionClient.NotServed();
}
