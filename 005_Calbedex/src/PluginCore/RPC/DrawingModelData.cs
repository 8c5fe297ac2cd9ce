/*
 * Pairs a building model with one fragment's external ID; both are plain settable values that stay
 * null until assigned.
 */
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace PluginCore.RPC
{
    public class DrawingModelData
    {
		private ViewBuildingModel buildingModel;
		private string externalID;
        public ViewBuildingModel BuildingModel { get => buildingModel; set => buildingModel = value; }
        public string FragmentExternalID { get => externalID; set => externalID = value; }
    }
}
