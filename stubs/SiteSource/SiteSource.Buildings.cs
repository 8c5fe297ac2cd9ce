using System.Collections.Generic;
using Calbedex.Plugins.Core.RPC;
using PluginCore.RPC;

/// <summary>
/// Stand-in, written for this project, for the building calls of the site server connection (the Box/CAD
/// building page's FieldApi, 006 SiteService), whose routes are not in the repository. Answers from
/// in-memory stores that only a test or the host stand-in fills; empty until filled.
/// </summary>
public partial class SiteSource
{
    public static readonly Dictionary<long, List<ViewBuilding>> Buildings = new Dictionary<long, List<ViewBuilding>>();

    public static readonly Dictionary<int, List<ViewBuildingModel>> BuildingFiles = new Dictionary<int, List<ViewBuildingModel>>();

    public static readonly Dictionary<int, SiteRestrictions> BuildingSettings = new Dictionary<int, SiteRestrictions>();

    /// <summary>Export settings per model guid.</summary>
    public static readonly Dictionary<string, ExportSettings> ExportSettings = new Dictionary<string, ExportSettings>();

    /// <summary>The server's answer per model guid.</summary>
    public static readonly Dictionary<string, BuildingModelSelection> ModelInformation = new Dictionary<string, BuildingModelSelection>();

    public List<ViewBuilding> GetBuildings(long siteId)
    {
        return ListIn(Buildings, siteId);
    }

    public List<ViewBuildingModel> GetBuildingFiles(int buildingId)
    {
        return ListIn(BuildingFiles, buildingId);
    }

    public SiteRestrictions GetBuildingSettings(int buildingId, object query)
    {
        return ValueIn(BuildingSettings, buildingId);
    }

    public ExportSettings GetExportSettings(long siteId, string modelGuid, string fileName, int buildingModelId)
    {
        return ValueIn(ExportSettings, modelGuid);
    }

    public BuildingModelSelection GetModelInformation(long siteId, int buildingId, int buildingModelId, string modelGuid, string fileName)
    {
        return ValueIn(ModelInformation, modelGuid);
    }
}
