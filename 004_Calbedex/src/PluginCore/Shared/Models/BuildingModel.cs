/*
 * Holds one building model record: external and numeric identifiers for the building, its base and
 * the model, plus a display name and file name.
 */
namespace PluginCore.Shared.Models
{
    public class BuildingModel
    {
        #region -- Public Properties --
        public string BuildingModelsExternalID { get; set; }
        public int BuildingID { get; set; }
        public int BuildingBaseID { get; set; }
        public int BuildingModelID { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
        #endregion
    }
}
