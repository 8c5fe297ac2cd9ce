/*
 * Plain data record for a building model: its external ID string, building, base and model IDs,
 * name and file name.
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
