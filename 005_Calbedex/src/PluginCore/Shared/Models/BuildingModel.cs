/*
 * Holds one model's numeric and external identifiers, its name and its file name in settable
 * properties with no behaviour.
 */
namespace PluginCore.Shared.Models
{
    /// <summary>
    /// 选择的BIM模型
    /// </summary>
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
