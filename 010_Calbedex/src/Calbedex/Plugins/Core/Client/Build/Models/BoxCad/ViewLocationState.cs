/*
 * Carries a captured 3D camera view and its surrounding state as one mutable object: the building,
 * drawing, level, zoom, selection, clipping, filters, measurements and map settings. Every
 * property is a plain get/set pass-through to its private backing field, with no validation,
 * defaults or derived values. Fields typed as vectors, lists or models are initialized with null!,
 * which only silences nullable warnings, so they hold null until assigned. The optional parts of a
 * capture are the nullable ids and strings, which stay null when absent.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;


namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{    
    /// <summary>
    /// This class is used to transmit information about the 3D camera position as captured by a location/view.
    /// </summary>
    public class ViewLocationState
    {
        #region NotLegacy
        private CameraViewState _viewState;
        private int? _buildingBaseId;
        private string? _drawingExternalId;
        private int? _drawingId;
        private string? _levelExternalId;
        /// <summary>
        /// The null! initializers here and below leave each field null at runtime, so reading
        /// View2, View3, Dir3, Click3 or LatLon before its setter runs returns null despite the
        /// non-nullable type.
        /// </summary>
        private Vector2D _view2 = null!;
        private Vector3D _view3 = null!;
        private Vector3D _dir3 = null!;
        private Vector3D _click3 = null!;
        private Vector2D _latLon = null!;
        /// <summary>
        /// Null means no zoom level was captured; no range is enforced on the value.
        /// </summary>
        private double? _zoomLevel;
        /// <summary>
        /// These lists start as null rather than empty, so code that adds selected ids, peel data
        /// or clipping values must assign a list first.
        /// </summary>
        private List<string> _selectedElementUniqueIds = null!;
        private List<string> _peelData = null!;
        private List<double> _clippingData = null!;
        private BoxId? _captureItemId;
        private string? _filterDescriptor;
        private List<int> _workPackageFilterIds = null!;
        private MeasurePlaneModel _measurePlane = null!;
        private string? _measurements;
        private string? _viewPortExternalId;
        private List<KeyValueIntString> _pointCloudViewCaptureGroupIds = null!;
        private BoxId? _activeCustomMapProviderId;
        private int? _activeMapProviderType;
        private string? _mapOverlayState;

        /// <summary>
        /// Setters store the reference as given, so a list or vector assigned to any property stays
        /// shared with the caller, and a later change on either side is seen by both.
        /// </summary>
        public CameraViewState ViewState { get => _viewState; set => _viewState = value; }
        public int? BuildingBaseId { get => _buildingBaseId; set => _buildingBaseId = value; }
        public string? DrawingExternalId { get => _drawingExternalId; set => _drawingExternalId = value; }
        public int? DrawingId { get => _drawingId; set => _drawingId = value; }
        public string? LevelExternalId { get => _levelExternalId; set => _levelExternalId = value; }
        public Vector2D View2 { get => _view2; set => _view2 = value; }
        public Vector3D View3 { get => _view3; set => _view3 = value; }
        public Vector3D Dir3 { get => _dir3; set => _dir3 = value; }
        public Vector3D Click3 { get => _click3; set => _click3 = value; }
        public Vector2D LatLon { get => _latLon; set => _latLon = value; }
        public double? ZoomLevel { get => _zoomLevel; set => _zoomLevel = value; }
        public List<string> SelectedElementUniqueIDs { get => _selectedElementUniqueIds; set => _selectedElementUniqueIds = value; }
        public List<string> PeelData { get => _peelData; set => _peelData = value; }
        public List<double> ClippingData { get => _clippingData; set => _clippingData = value; }
        public BoxId? CaptureItemId { get => _captureItemId; set => _captureItemId = value; }
        public string? FilterDescriptor { get => _filterDescriptor; set => _filterDescriptor = value; }
        public List<int> WorkPackageFilterIDs { get => _workPackageFilterIds; set => _workPackageFilterIds = value; }
        public MeasurePlaneModel MeasurePlane { get => _measurePlane; set => _measurePlane = value; }
        public string? Measurements { get => _measurements; set => _measurements = value; }
        public string? ViewPortExternalId { get => _viewPortExternalId; set => _viewPortExternalId = value; }
        public List<KeyValueIntString> PointCloudViewCaptureGroupIds { get => _pointCloudViewCaptureGroupIds; set => _pointCloudViewCaptureGroupIds = value; }
        public BoxId? ActiveCustomMapProviderId { get => _activeCustomMapProviderId; set => _activeCustomMapProviderId = value; }
        public int? ActiveMapProviderType { get => _activeMapProviderType; set => _activeMapProviderType = value; }
        public string? MapOverlayState { get => _mapOverlayState; set => _mapOverlayState = value; }
        #endregion
    }
}
