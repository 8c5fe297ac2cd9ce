/// <summary>
/// Maps each query or request type onto its result type, one method per pair. Return types don't
/// always follow the method name: MapIssue yields a LanguageEntry, MapComment a ProjectEnvelope and
/// MapPoint a FolderRecord, so rely on the signature when calling.
/// </summary>
internal interface IModelObjectMapper
{
    ProjectInfoResult MapProject(ProjectInfoQuery query);

    AccessibleProjectsResponse MapAccessibleProjects(AccessibleProjectsQuery query);

    DocumentResult MapDocument(DocumentQuery query);

    FolderResponse MapFolder(FolderListQuery query);

    LanguageEntry MapIssue(LanguageQuery query);

    RevisionResult MapRevision(RevisionQuery query);

    RecentProjectState MapRecentProject(RecentProjectQuery query);

    UploadLogRecord MapEntity(ProjectMessage message);

    DocumentMetadata MapDrawing(UploadRequest request);

    ProjectRecordB MapProjectRecord(BlzProjectQuery query);

    ProjectEnvelope MapComment(BrvProjectQuery query);

    CategoryResult MapCategory(CategoryQuery query);

    AttachmentResult MapAttachment(AttachmentQuery query);

    ValidationContext2 MapSheet(SheetQuery query);

    ResponseEnumResult MapBuildingModel(BuildingModelQuery query);

    FolderRecord MapPoint(FolderItemQuery query);
}
