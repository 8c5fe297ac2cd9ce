/*
 * Collects the inputs for a drawing export: one building model plus lists of sheets, views and
 * rooms. Sheets and Views share the element type ViewFragment, so the type does not separate a
 * sheet from a view; the list that holds it does. No constructor creates any member, so all four
 * read null until assigned.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DrawingExportSettings
    {
        private ViewBuildingModel buildingModel;
        private System.Collections.Generic.List<ViewFragment> sheets;
        private System.Collections.Generic.List<ViewFragment> views;
        private System.Collections.Generic.List<ViewRoom> rooms;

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
        public System.Collections.Generic.List<ViewFragment> Sheets
        {
            get
            {
                return sheets;
            }
            set
            {
                sheets = value;
            }
        }
        public System.Collections.Generic.List<ViewFragment> Views
        {
            get
            {
                return views;
            }
            set
            {
                views = value;
            }
        }
        /// <summary>
        /// Rooms is the only member here marked optional for serialization, so a message without it
        /// leaves the list null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public System.Collections.Generic.List<ViewRoom> Rooms
        {
            get
            {
                return rooms;
            }
            set
            {
                rooms = value;
            }
        }
    }
}
