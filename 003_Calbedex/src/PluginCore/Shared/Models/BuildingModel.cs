/*
 * Plain record for one building model: its external ID, its building, base and model IDs, its name
 * and its file name.
 */
namespace PluginCore.Shared.Models
{
  public class BuildingModel
  {
    public string BuildingModelsExternalID { get; set; }

    public int BuildingID { get; set; }

    public int BuildingBaseID { get; set; }

    public int BuildingModelID { get; set; }

    public string Name { get; set; }

    public string FileName { get; set; }
  }
}
