/// <summary>
/// Maps each query or request type to its response entity, with one method for each pair. Adding a
/// new query kind therefore means adding a method here and in every implementation. Each method
/// takes exactly one input and returns one entity.
/// </summary>
internal interface IEntityMapper
{
    ProjectResponse MapProjectQuery(ProjectQuery query);

    AccessibleProjectsState MapFolderQuery(FolderQuery query);

    ItemResponse MapItemQuery(ItemQuery query);

    ProjectFolders MapFileQuery(ProjectFilterRequest request);

    LanguageRecord MapModelQuery(LanguageQuery query);

    ProjectsResponse MapProjectsQuery(ProjectsQuery query);

    UserSessionState MapUserQuery(UserQuery query);

    LevelResponse MapLevelQuery(LevelQuery query);

    MetadataResponse MapMetadataQuery(MetadataQuery query);

    ProjectStatus MapProjectRequest(ProjectRequest request);

    ProjectReference MapProjectListRequest(ProjectListRequest request);

    CategoryResponse MapCategoryQuery(CategoryQuery query);

    DocumentResponse MapDocumentQuery(DocumentQuery query);

    LayerResponse MapLayerQuery(LayerQuery query);

    EnumResponse MapElementQuery(BuildingQuery query);

    FolderState MapProjectFolderRequest(ProjectFolderRequest request);
}
