/*
 * Pairs a building model with the external ID of one fragment. Both are stored and returned by
 * reference and stay null until assigned, so either may be missing when the object is read.
 */
using System.Runtime.Serialization.Json;


namespace PluginCore.RPC
{
    public class DrawingModelData
    {
        private ViewBuildingModel buildingModel;

        private string fragmentExternalID;

        public ViewBuildingModel BuildingModel
        {
            get
            {
                return buildingModel;
            }
            set
            {
                buildingModel = value;
            }
        }

        public string FragmentExternalID
        {
            get
            {
                return fragmentExternalID;
            }
            set
            {
                fragmentExternalID = value;
            }
        }
    }
}
