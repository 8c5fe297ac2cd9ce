/*
 * Pairs a building model with one fragment's external ID; both properties pass straight through to
 * fields that start null.
 */
namespace PluginCore.RPC
{
    public class DrawingModelData
    {
        private ViewBuildingModel buildingModelBacking;
        private string fragmentExternalIDBacking;
        public ViewBuildingModel BuildingModel { get { return buildingModelBacking; } set { buildingModelBacking = value; } }
        public string FragmentExternalID { get { return fragmentExternalIDBacking; } set { fragmentExternalIDBacking = value; } }
    }
}
