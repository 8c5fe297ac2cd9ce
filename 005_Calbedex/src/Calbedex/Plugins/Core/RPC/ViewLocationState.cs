/*
 * Captures a viewer's current position and display settings as one object. It covers the building,
 * drawing and level shown, the 2D and 3D camera positions, the geographic location and zoom, the
 * selected, peeled and clipped geometry, the filters, and the measurement plane and measurements.
 * It also covers the active map provider and overlay. Every property passes straight through to
 * its field with no validation or defaults. The nullable numbers and the lists stay null until
 * set, so readers must handle null for each.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewLocationState
    {
        private ViewStateEnum _viewState;
        /// <summary>(extended) view state</summary>
        public ViewStateEnum ViewState { get => _viewState; set => _viewState = value; }

        private int? _buildingBaseId;
        /// <summary>base.ID of building containing drawing</summary>
        public int? BuildingBaseID { get => _buildingBaseId; set => _buildingBaseId = value; }

        private string _drawingExternalId;
        /// <summary>DrawingExternalID for convenience (may be overwritten by drawingId)</summary>
        public string DrawingExternalID { get => _drawingExternalId; set => _drawingExternalId = value; }

        /// <summary>
        /// Null leaves the opened drawing unspecified, and only DrawingExternalID may then identify
        /// it.
        /// </summary>
        private int? _drawingId;
        /// <summary>drawing.ID of drawing currently opened</summary>
        public int? DrawingID { get => _drawingId; set => _drawingId = value; }

        private string _levelExternalId;
        /// <summary>Level.ExternalId of level displayed</summary>
        public string LevelExternalID { get => _levelExternalId; set => _levelExternalId = value; }

        private DoubleTwo _view2;
        /// <summary>2D view: center position of view</summary>
        public DoubleTwo View2 { get => _view2; set => _view2 = value; }

        private DoubleThree _view3;
        /// <summary>3D view: center position of view</summary>
        public DoubleThree View3 { get => _view3; set => _view3 = value; }

        /// <summary>3D view: direction vector of viewers eyes</summary>
        private DoubleThree _dir3;
        public DoubleThree Dir3 { get => _dir3; set => _dir3 = value; }

        private DoubleThree _click3;
        /// <summary>3D view: last clicked position</summary>
        public DoubleThree Click3 { get => _click3; set => _click3 = value; }

        private DoubleTwo _latLon;
        /// <summary>geographic location</summary>
        public DoubleTwo LatLon { get => _latLon; set => _latLon = value; }

        /// <summary>
        /// Nullable, so a missing zoom stays null instead of reading as 0.
        /// </summary>
        private double? _zoomLevel;
        public double? ZoomLevel { get => _zoomLevel; set => _zoomLevel = value; }

        /// <summary>
        /// The setter stores the caller's list reference itself, so later changes the caller makes
        /// to that list show up here too.
        /// </summary>
        private List<string> _selectedElementUniqueIDs;
        public List<string> SelectedElementUniqueIDs { get => _selectedElementUniqueIDs; set => _selectedElementUniqueIDs = value; }

        private List<string> _peelData;
        /// <summary>Name of peeled geometries: hide all geometries with name in list</summary>
        public List<string> PeelData { get => _peelData; set => _peelData = value; }

        /// <summary>
        /// A flat list of doubles. This class enforces no count or grouping, so any length,
        /// including empty, is accepted.
        /// </summary>
        private List<double> _clippingData;
        public List<double> ClippingData { get => _clippingData; set => _clippingData = value; }

        private int? _captureItemId;
        public int? CaptureItemID { get => _captureItemId; set => _captureItemId = value; }

        private string _filterDescriptor;
        public string FilterDescriptor { get => _filterDescriptor; set => _filterDescriptor = value; }

        private List<int> _workPackageFilterIDs;
        public List<int> WorkPackageFilterIDs { get => _workPackageFilterIDs; set => _workPackageFilterIDs = value; }

        /// <summary>
        /// Stored in _meassurePlane but exposed as MeasurePlane. Only the property name is visible
        /// to callers and name-based serializers.
        /// </summary>
        private DoubleFour _meassurePlane;
        public DoubleFour MeasurePlane { get => _meassurePlane; set => _meassurePlane = value; }

        /// <summary>
        /// Kept as raw text. Nothing here parses or checks the JSON.
        /// </summary>
        private string _measurements;
        /// <summary>in json serialized string</summary>
        public string Measurements { get => _measurements; set => _measurements = value; }

        private string _viewPortExternalId;
        public string ViewPortExternalID { get => _viewPortExternalId; set => _viewPortExternalId = value; }

        /// <summary>
        /// The property name starts with a lowercase letter, unlike its neighbours, so any
        /// name-based serialization writes it in that exact casing. Each entry is a
        /// KeyValueSharedIntString.
        /// </summary>
        private List<KeyValueSharedIntString> _pointCloudViewCaptureGroupIDs;
        public List<KeyValueSharedIntString> pointCloudViewCaptureGroupIDs { get => _pointCloudViewCaptureGroupIDs; set => _pointCloudViewCaptureGroupIDs = value; }

        private int? _activeCustomMapProviderId;
        public int? ActiveCustomMapProviderID { get => _activeCustomMapProviderId; set => _activeCustomMapProviderId = value; }

        /// <summary>
        /// Nothing here limits the value to the listed codes. Any int, or null, is stored as given.
        /// </summary>
        private int? _activeMapProviderType;
        /// <summary>1:CALBEDEX, 2:DIGITALGLOBE, 3:CUSTOM</summary>
        public int? ActiveMapProviderType { get => _activeMapProviderType; set => _activeMapProviderType = value; }

        private string _mapOverlayState;
        /// <summary>JSON serialized</summary>
        public string MapOverlayState { get => _mapOverlayState; set => _mapOverlayState = value; }
    }
}
