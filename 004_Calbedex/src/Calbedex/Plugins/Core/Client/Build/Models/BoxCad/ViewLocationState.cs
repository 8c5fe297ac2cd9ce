/*
 * Captures the state of a view as a flat set of optional values. These include building, drawing,
 * level and viewport identifiers, several position values, zoom, selection, clipping, filters,
 * measurements, map provider settings and overlay state. Every member is a pass-through accessor
 * with no checks, so the class enforces no consistency between related values, such as a drawing
 * id and its external id. Nullable numbers and unset references or lists read as null, which marks
 * a value as not captured.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class ViewLocationState
    {
        private ViewState viewState;
        /// <summary>
        /// Nullable int ids let an unset id read as null instead of 0, so it can be told apart from
        /// a stored 0.
        /// </summary>
        private int? buildingBaseId;
        private string drawingExternalId;
        private int? drawingId;
        private string levelExternalId;
        private Rpc_View2 view2;
        private Rpc_View3 view3;
        /// <summary>
        /// Dir3 and Click3 share the type of View3 but are separate fields, so setting one leaves
        /// the others unchanged.
        /// </summary>
        private Rpc_View3 dir3;
        private Rpc_View3 click3;
        private Rpc_View2 latLon;
        /// <summary>
        /// Null means no zoom level was recorded; no range is enforced on values that are set.
        /// </summary>
        private double? zoomLevel;
        /// <summary>
        /// None of the lists is created here, and each reads null until assigned. An assigned list
        /// is kept by reference, so later edits by the caller show through.
        /// </summary>
        private List<string> selectedElementUniqueIds;
        private List<string> peelData;
        /// <summary>
        /// No count or order of values is checked here; a list of any length is accepted.
        /// </summary>
        private List<double> clippingData;
        private EntityId? captureItemId;
        private string filterDescriptor;
        private List<int> workPackageFilterIds;
        private Rpc_MeasurePlane measurePlane;
        /// <summary>
        /// Like FilterDescriptor and MapOverlayState, Measurements is an opaque string that this
        /// class never parses or validates.
        /// </summary>
        private string measurements;
        private string viewPortExternalId;
        private List<KeyValueIntString> pointCloudViewCaptureGroupIds;
        private EntityId? activeCustomMapProviderId;
        /// <summary>
        /// This is a plain nullable int rather than an enum, so any integer value is accepted.
        /// </summary>
        private int? activeMapProviderType;
        private string mapOverlayState;

        public ViewState ViewState
        {
            get { return viewState; }
            set { viewState = value; }
        }

        public int? BuildingBaseId
        {
            get { return buildingBaseId; }
            set { buildingBaseId = value; }
        }

        public string DrawingExternalId
        {
            get { return drawingExternalId; }
            set { drawingExternalId = value; }
        }

        public int? DrawingId
        {
            get { return drawingId; }
            set { drawingId = value; }
        }

        public string LevelExternalId
        {
            get { return levelExternalId; }
            set { levelExternalId = value; }
        }

        public Rpc_View2 View2
        {
            get { return view2; }
            set { view2 = value; }
        }

        public Rpc_View3 View3
        {
            get { return view3; }
            set { view3 = value; }
        }

        public Rpc_View3 Dir3
        {
            get { return dir3; }
            set { dir3 = value; }
        }

        public Rpc_View3 Click3
        {
            get { return click3; }
            set { click3 = value; }
        }

        public Rpc_View2 LatLon
        {
            get { return latLon; }
            set { latLon = value; }
        }

        public double? ZoomLevel
        {
            get { return zoomLevel; }
            set { zoomLevel = value; }
        }

        public List<string> SelectedElementUniqueIDs
        {
            get { return selectedElementUniqueIds; }
            set { selectedElementUniqueIds = value; }
        }

        public List<string> PeelData
        {
            get { return peelData; }
            set { peelData = value; }
        }

        public List<double> ClippingData
        {
            get { return clippingData; }
            set { clippingData = value; }
        }

        public EntityId? CaptureItemId
        {
            get { return captureItemId; }
            set { captureItemId = value; }
        }

        public string FilterDescriptor
        {
            get { return filterDescriptor; }
            set { filterDescriptor = value; }
        }

        public List<int> WorkPackageFilterIDs
        {
            get { return workPackageFilterIds; }
            set { workPackageFilterIds = value; }
        }

        public Rpc_MeasurePlane MeasurePlane
        {
            get { return measurePlane; }
            set { measurePlane = value; }
        }

        public string Measurements
        {
            get { return measurements; }
            set { measurements = value; }
        }

        public string ViewPortExternalId
        {
            get { return viewPortExternalId; }
            set { viewPortExternalId = value; }
        }

        public List<KeyValueIntString> PointCloudViewCaptureGroupIds
        {
            get { return pointCloudViewCaptureGroupIds; }
            set { pointCloudViewCaptureGroupIds = value; }
        }

        public EntityId? ActiveCustomMapProviderId
        {
            get { return activeCustomMapProviderId; }
            set { activeCustomMapProviderId = value; }
        }

        public int? ActiveMapProviderType
        {
            get { return activeMapProviderType; }
            set { activeMapProviderType = value; }
        }

        public string MapOverlayState
        {
            get { return mapOverlayState; }
            set { mapOverlayState = value; }
        }
    }
}
