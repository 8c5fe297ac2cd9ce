/*
 * Project service over models, buildings and levels. It reads all models, one model by id, or the
 * current model, and can clone or delete a model. It also creates views and layers for a project
 * and pushes updates or change lists to a model.
 */
using System.Collections.Generic;

public interface IProjectService
{
    List<IModelEntry> GetAllModels();
    IModelEntry GetModelById(BimBuildingId modelId);
    List<BuildingInfo> GetBuildings();
    List<LevelInfo> GetLevels(long buildingId);
    IToggleStates GetProjectSummary(long projectId);
    ProjectSettings GetSettings();
    IModelEntry GetCurrentModel();
    ProjectStatus GetStatus();
    BimBuildingId CloneModel(BimBuildingId modelId, string name);
    void DeleteModel(BimBuildingId modelId);
    ViewResult CreateView(long projectId, List<ViewInput> views);
    LayerResult CreateLayer(long projectId, List<LayerInput> layers);
    /// <summary>
    /// UpdateModel passes a version number along with the view state and changes.
    /// </summary>
    void UpdateModel(BimBuildingId modelId, ViewState state, List<ModelChange> changes, long version);
    ChangeResult ApplyChanges(BimBuildingId modelId, List<ChangeItem> changes);
    RelatedIdsResult GetRelatedIds(BimBuildingId modelId, List<long> ids);
}
