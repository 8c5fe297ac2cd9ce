using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// Plain data record for the drawings to export. Every list starts as null, so readers must
    /// treat a missing list the same as an empty one.
    /// </summary>
    public class DrawingExportSettings
    {
        private ViewBuildingModel buildingModelBacking;
        private List<ViewFragment> sheetsBacking;
        private List<ViewFragment> viewsBacking;
        /// <summary>
        /// Rooms is the only member marked optional for serialization, so an omitted room list
        /// arrives as null.
        /// </summary>
        private List<ViewRoom> roomsBacking;

        ///<summary>Keeps track of the building model and its elements</summary>
        public ViewBuildingModel BuildingModel { get { return buildingModelBacking; } set { buildingModelBacking = value; } }

        ///<summary>Keeps track of all the sheets and their information in the model fragment</summary>
        public List<ViewFragment> Sheets { get { return sheetsBacking; } set { sheetsBacking = value; } }

        ///<summary>Keeps track of all the views in the model and their information in the model fragment</summary>
        public List<ViewFragment> Views { get { return viewsBacking; } set { viewsBacking = value; } }

        ///<summary>specify the list of room to be exported</summary>
        [DataMember(IsRequired = false)]
        public List<ViewRoom> Rooms { get { return roomsBacking; } set { roomsBacking = value; } }

    }
}
