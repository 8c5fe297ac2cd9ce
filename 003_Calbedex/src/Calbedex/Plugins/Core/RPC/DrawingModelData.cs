/*
 * Pairs a ViewBuildingModel with a fragment's external ID in one data object.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DrawingModelData
    {
        public ViewBuildingModel BuildingModel { get; set; }

        public string FragmentExternalID { get; set; }
    }
}
