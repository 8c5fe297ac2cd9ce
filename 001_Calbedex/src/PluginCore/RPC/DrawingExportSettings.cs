/*
 * Bundles a building model with lists of sheets, views and rooms into one settings object. Each
 * property simply gets or sets its private field with no checks or copying, so whatever a caller
 * assigns, including null, is what later readers get back.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;


namespace PluginCore.RPC
{
    public class DrawingExportSettings
    {
        private ViewBuildingModel buildingModel;

        /// <summary>
        /// Null until assigned. The getter returns the stored list itself, so a caller that adds to
        /// Sheets, Views or Rooms changes these settings directly.
        /// </summary>
        private List<ViewFragment> sheets;

        private List<ViewFragment> views;

        private List<ViewRoom> rooms;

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

        public List<ViewFragment> Sheets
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

        public List<ViewFragment> Views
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

        [DataMember(IsRequired = false)]
        public List<ViewRoom> Rooms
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
