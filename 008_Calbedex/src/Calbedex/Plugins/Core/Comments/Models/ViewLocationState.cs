using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Comments.Models
{
    /// <summary>
    /// Camera position and settings for automatically assigning views to comments
    /// </summary>
    public class ViewLocationState
    {
        /// <summary>
        /// Camera position.
        /// </summary>
        public ViewStateInfo ViewState { get; set; }

        /// <summary>
        /// Building base ID
        /// </summary>
        public EntityId? BuildingBaseId { get; set; }

        /// <summary>
        /// Drawing ID
        /// </summary>
        public string DrawingExternalId { get; set; }

        /// <summary>
        /// Drawing ID
        /// </summary>
        public EntityId? DrawingId { get; set; }

        /// <summary>
        /// Level ID
        /// </summary>
        public string LevelExternalId { get; set; }

        /// <summary>
        /// The 2D location of the camera.
        /// </summary>
        public Coordinate View2 { get; set; }

        /// <summary>
        /// The 3D location of the camera
        /// </summary>
        public Vector View3 { get; set; }

        /// <summary>
        /// The direction of the camera.
        /// </summary>
        public Vector Dir3 { get; set; }

        /// <summary>
        /// The actual point that was clicked to create the comment
        /// </summary>
        public Vector Click3 { get; set; }

        /// <summary>
        /// The latitude and longitude, available from models having a coordinate system.
        /// </summary>
        public Coordinate LatLon { get; set; }

        /// <summary>
        /// The model part zoom level.
        /// </summary>
        public double? ZoomLevel { get; set; }

        /// <summary>
        /// Array of external guids to selected CAD elements in 3D viewer.
        /// If user had selected a flag highlighted when CAD element is double clicked > adding flag > Submit (with Quality app perspectives)
        /// </summary>
        public List<string> SelectedElementUniqueIDs { get; set; }

        /// <summary>
        /// Used for isolating specific element after comment is set, without depending on DWFX file messages
        /// </summary>
        public List<string> PeelData { get; set; }

        /// <summary>
        /// An array of 6 values representing the clipping box of the 3D view. E.g.xMin, xMax, yMin, yMax, zMin, zMax.
        /// </summary>
        public List<double> ClippingData { get; set; }

        /// <summary>
        /// For 360 screenshot camera ID
        /// </summary>
        public EntityId? CaptureItemId { get; set; }

        /// <summary>
        /// Used for applying system filters. If you are passing this, DO NOT pass locationPerspectiveApp.
        /// </summary>
        public string FilterDescriptor { get; set; }

        /// <summary>
        /// Used for applying system filters on Work packages. If you are passing this, DO NOT pass locationPerspectiveApp.
        /// </summary>
        public List<int> WorkPackageFilterIDs { get; set; }

        /// <summary>
        /// Used to gather the measurements at this location if any exists.
        /// </summary>
        public MeasurePlaneData MeasurePlane { get; set; }

        /// <summary>
        /// Json object
        /// </summary>
        public string Measurements { get; set; }

        /// <summary>
        /// Needs to be included in perspective state in order for zipping to work.
        /// </summary>
        public string ViewPortExternalId { get; set; }

        /// <summary>
        /// Used for point cloud data only.
        /// Can only be used for model part of the selected drawing.
        /// This is useful when you ONLY want to show a specific capture group.
        /// </summary>
        public List<KeyValueIntString> PointCloudViewCaptureGroupIds { get; set; }

        /// <summary>
        /// Used for external Map API Providers to store web map Uri
        /// </summary>
        public EntityId? ActiveCustomMapProviderId { get; set; }

        /// <summary>
        /// Active map provider type.
        /// </summary>
        public long? ActiveMapProviderType { get; set; }

        /// <summary>
        /// Overlays settings, which holds information about previous map view
        /// </summary>
        public string MapOverlayState { get; set; }
    }
}
