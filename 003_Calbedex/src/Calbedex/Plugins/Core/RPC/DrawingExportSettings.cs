/*
 * Collects one building model and the lists of sheets, views and rooms to export. All of them are
 * null until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class DrawingExportSettings
    {
        private ViewBuildingModel _BuildingModel;
        public ViewBuildingModel BuildingModel { get { return _BuildingModel; } set { _BuildingModel = value; } }

        /// <summary>
        /// Sheets and Views hold the same element type, ViewFragment; only the list an item is
        /// placed in separates the two.
        /// </summary>
        private List<ViewFragment> _Sheets;
        public List<ViewFragment> Sheets { get { return _Sheets; } set { _Sheets = value; } }

        private List<ViewFragment> _Views;
        public List<ViewFragment> Views { get { return _Views; } set { _Views = value; } }

        private List<ViewRoom> _Rooms;
        [DataMember(IsRequired = false)]
        public List<ViewRoom> Rooms { get { return _Rooms; } set { _Rooms = value; } }

    }


}
