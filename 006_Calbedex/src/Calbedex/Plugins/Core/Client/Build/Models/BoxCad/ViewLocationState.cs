using Calbedex.Plugins.Core.Client.Shared.Models;
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    /// <summary>
    /// State of a view location derived from a Key (Path including location id and extra infomration)
    /// </summary>
    public class ViewLocationState
    {
        /// <summary>
        /// Current camera state
        /// </summary>
        public EvoViewState ViewState { get; set; }
        /// <summary>
        /// Optional building base this location belongs to; null when the location is not tied to
        /// one.
        /// </summary>
        public int? BuildingBaseId { get; set; }

        /// <summary>
        /// Current 2D active drawing on the client (null if none)
        /// </summary>
        public string DrawingExternalId { get; set; }
        /// <summary>
        /// Current 2D active drawing on the client (null if none)
        /// </summary>
        public int? DrawingId { get; set; }

        /// <summary>
        /// Current building level on the client (null if none)
        /// </summary>
        public string LevelExternalId { get; set; }

        /// <summary>
        /// 2D view is in this location
        /// </summary>
        public EvoVector2 View2 { get; set; }
        /// <summary>
        /// 3D view is in this location
        /// </summary>
        public EvoVector3 View3 { get; set; }
        /// <summary>
        /// 3D view is facing in this direction
        /// </summary>
        public EvoVector3 Dir3 { get; set; }
        /// <summary>
        /// The viewport under this position
        /// </summary>
        public EvoVector3 Click3 { get; set; }
        /// <summary>
        /// Lat/Lon point in the view
        /// </summary>
        public EvoVector2 LatLon { get; set; }

        /// <summary>
        /// The zoom level of the current viewport (can be scale for 2D or 3D model)
        /// </summary>
        public double? ZoomLevel { get; set; }
        /// <summary>
        /// Current selected element unique IDs (encoded)
        /// </summary>
        public List<string> SelectedElementUniqueIDs { get; set; }
        /// <summary>
        /// Clipping data string
        /// </summary>
        public List<string> PeelData { get; set; }
        /// <summary>
        /// Clipping values as a flat list of numbers, kept apart from the string entries in
        /// PeelData; a null list and an empty list are both possible and are not the same value.
        /// </summary>
        public List<double> ClippingData { get; set; }

        /// <summary>
        /// The ID of a capture (digital twin or point cape data capture)
        /// </summary>
        public Guid? CaptureItemId { get; set; }

        /// <summary>
        /// The current filter in use (unique string, BoxCadIds joined appropriately)
        /// </summary>
        public string FilterDescriptor { get; set; }

        /// <summary>
        /// Work package filter
        /// </summary>
        public List<int> WorkPackageFilterIDs { get; set; }

        /// <summary>
        /// Plane the measurements were taken on; null when no measurement plane is set.
        /// </summary>
        public EvoPlane MeasurePlane { get; set; }
        /// <summary>
        /// Measurements held as one string, so the viewer that wrote it must also be the one to
        /// read it back.
        /// </summary>
        public string Measurements { get; set; }

        /// <summary>
        /// The current active viewport
        /// </summary>
        public string ViewPortExternalId { get; set; }

        /// <summary>
        /// Any currently applied compass captures that have a capture method (key: method, value: id)
        /// </summary>
        public List<KeyValueIntString> PointCloudViewCaptureGroupIds { get; set; }

        /// <summary>
        /// This is the custom map provider id
        /// </summary>
        public Guid? ActiveCustomMapProviderId { get; set; }

        /// <summary>
        /// This is the built-in map providerId (types of built-in providers will have a 1:1 relation to providers)
        /// </summary>
        public int? ActiveMapProviderType { get; set; }

        /// <summary>
        /// Map overlay state held as one opaque string alongside the active map provider fields;
        /// null when no overlay state is stored.
        /// </summary>
        public string MapOverlayState { get; set; }
    }
}
