using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// The buildings the open models were last uploaded to, kept as properties of each model
/// (BuildingId, BuildingBaseId, BuildingName), the facility-management buildings the project gave,
/// and the building the user committed.
/// </summary>
internal sealed class BuildingService
{
    private readonly Document document;
    private readonly List<ProjectInfo2> fmBuildings;

    public BuildingService(Document document, List<ProjectInfo2> fmBuildings)
    {
        this.document = document;
        this.fmBuildings = fmBuildings ?? new List<ProjectInfo2>();
    }

    /// <summary>The building committed in the selector; null until then.</summary>
    public PluginWeb_Building CommittedBuilding { get; private set; }

    /// <summary>The building model the upload goes to; null until one is known.</summary>
    public PluginWeb_BuildingModel CommittedBuildingModel { get; set; }

    public List<PluginWeb_Building> GetPersistedBuildingForSheetLevelAssociation()
    {
        var buildings = new List<PluginWeb_Building>();
        foreach (Model model in document.Models)
        {
            if (!long.TryParse(PropertyExtractor.GetPropertyValue(model, "BuildingId"), out long buildingId) || buildings.Any(b => (long)b.BuildingId == buildingId)) continue;
            long.TryParse(PropertyExtractor.GetPropertyValue(model, "BuildingBaseId"), out long baseId);
            buildings.Add(new PluginWeb_Building { BuildingId = buildingId, BuildingBaseId = baseId, Name = PropertyExtractor.GetPropertyValue(model, "BuildingName") });
        }
        return buildings;
    }

    /// <summary>A building can be committed once one with an id is chosen.</summary>
    public bool CanCommit(PluginWeb_Building building) => building != null && (long)building.BuildingId != 0;

    public void Commit(PluginWeb_Building building) => CommittedBuilding = building;

    public List<PluginWeb_FMBuilding> GetAllBuildings() => fmBuildings.Select(PluginWeb_FMBuilding.From).ToList();

    /// <summary>The page goes on to the property step only with a chosen building.</summary>
    public bool MustNavigateToProperty(PluginWeb_Building building) => building != null;

    public void NavigateToProperty(PluginWeb_Building building) => Commit(building);

    public long? GetBuildingBaseIdByMasterId(int masterId)
    {
        ProjectInfo2 fm = fmBuildings.FirstOrDefault(b => b.GetRevision() == masterId);
        return fm?.GetSize();
    }

    public PluginWeb_Building GetBuildingById(long buildingBaseId) =>
        GetPersistedBuildingForSheetLevelAssociation().FirstOrDefault(b => (long)b.BuildingBaseId == buildingBaseId);
}
