/*
 * Holds a building model plus sheet and view fragment lists and optional rooms, with no logic of
 * its own; every property reads and writes its field directly.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
namespace PluginCore.RPC
{
    public class DrawingExportSettings
    {
        [DataMember(IsRequired = false)]
        public List<ViewRoom> Rooms { get; set; }
        /// <summary>
        /// No constructor fills these, so BuildingModel, Sheets, Views and Rooms stay null until
        /// something assigns them.
        /// </summary>
        private ViewBuildingModel buildingModel;
		private List<ViewFragment> sheets;
		private List<ViewFragment> views;
        public ViewBuildingModel BuildingModel { get => buildingModel; set => buildingModel = value; }
        public List<ViewFragment> Sheets { get => sheets; set => sheets = value; }
        public List<ViewFragment> Views { get => views; set => views = value; }
    }
}
