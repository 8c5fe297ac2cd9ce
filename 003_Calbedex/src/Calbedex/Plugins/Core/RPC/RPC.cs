using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.PackageClient;
using Calbedex.Plugins.Core.Utility;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Calbedex.Plugins.Core.Logic;
using Calbedex.Plugins.Core.RPC;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Carries a building model between the plugin and the service. Property names double as wire
    /// names, so renaming a property changes what the other side reads or sends.
    /// </summary>
    public class ViewBuildingModel
    {
        private int _id;
        private int _buildingID;
        private string _name;
        private string _externalID;
        private bool _surroundings;
        private string _fileName;
        private DateTime? _uploadedDate;
        private ViewFragment _mainUpload;
        private FileTypeEnum _fileType;

        //View Model
        public int ID { get { return _id; } set { _id = value; } }
        public int BuildingID { get { return _buildingID; } set { _buildingID = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string ExternalID { get { return _externalID; } set { _externalID = value; } }
        public bool Surroundings { get { return _surroundings; } set { _surroundings = value; } }

        /// <summary>
        /// FileName, UploadedDate and FileType are marked as not required, so a payload without
        /// them still reads. They then keep their defaults: null, null, and the enum's zero value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string FileName { get { return _fileName; } set { _fileName = value; } }
        [DataMember(IsRequired = false)]
        public DateTime? UploadedDate { get { return _uploadedDate; } set { _uploadedDate = value; } }

        /// <summary>
        /// Points at one fragment object. Whether that object also appears in another list is not
        /// tracked here, so changing it changes every holder of the same reference.
        /// </summary>
        public ViewFragment MainUpload { get { return _mainUpload; } set { _mainUpload = value; } }
        [DataMember(IsRequired = false)]
        public FileTypeEnum FileType { get { return _fileType; } set { _fileType = value; } }
    }

    public class ViewCaptureGroup
    {
        private int _id;
        private string _name;

        //View Model
        public int ID { get { return _id; } set { _id = value; } }
        public string Name { get { return _name; } set { _name = value; } }
    }

    /// <summary>
    /// One uploaded model fragment. GeometrySelection, BoundingVolume and the drawing fields are
    /// opaque strings passed through unchanged.
    /// </summary>
    public class ViewFragment
    {
        private string _filename;
        private string _externalID;
        private string _geometrySelection;
        private string _boundingVolume;
        private DateTime _uploadedDate;
        private bool _isMainFile;
        private string _packagePath;
        private string _sheetName;
        private string _drawingExternalID;

        //View Model
        public string FileName { get { return _filename; } set { _filename = value; } }
        public string ExternalID { get { return _externalID; } set { _externalID = value; } }
        public string GeometrySelection { get { return _geometrySelection; } set { _geometrySelection = value; } }
        public string BoundingVolume { get { return _boundingVolume; } set { _boundingVolume = value; } }
        /// <summary>
        /// This is a non-nullable DateTime, so a fragment with no date reads as DateTime.MinValue,
        /// not null. Check for that value before comparing or displaying dates.
        /// </summary>
        public DateTime UploadedDate { get { return _uploadedDate; } set { _uploadedDate = value; } }
        public bool IsMainFile { get { return _isMainFile; } set { _isMainFile = value; } }
        public string PackagePath { get { return _packagePath; } set { _packagePath = value; } }
        public string SheetName { get { return _sheetName; } set { _sheetName = value; } }
        public string DrawingExternalID { get { return _drawingExternalID; } set { _drawingExternalID = value; } }
    }
    public class ViewLevel
    {
        private string _name;
        private string _externalID;
        private double? _elevation;
        private string _defaultDrawingName;
        private string _defaultDrawingExternalID;
        private LevelUserTypeEnum _userType;

        //View Model
        public string Name { get { return _name; } set { _name = value; } }
        public string ExternalID { get { return _externalID; } set { _externalID = value; } }
        /// <summary>
        /// Null means no elevation is known. It does not mean zero, which is a real elevation.
        /// </summary>
        public double? Elevation { get { return _elevation; } set { _elevation = value; } }
        public string DefaultDrawingName { get { return _defaultDrawingName; } set { _defaultDrawingName = value; } }
        public string DefaultDrawingExternalID { get { return _defaultDrawingExternalID; } set { _defaultDrawingExternalID = value; } }
        public LevelUserTypeEnum UserType { get { return _userType; } set { _userType = value; } }
    }

    /// <summary>
    /// A shareable view position. Every reference-typed and nullable member may be null, meaning
    /// that part of the state is not set. Readers must handle each one being absent on its own.
    /// </summary>
    public class ViewLocationState
    {
        private ViewStateEnum _viewState;
        private int? _buildingBaseId;
        private string _drawingExternalID;
        private int? _drawingID;
        private string _levelExternalID;
        private DoubleTwo _view2;
        private DoubleThree _view3;
        private DoubleThree _dir3;
        private DoubleThree _click3;
        private DoubleTwo _latLon;
        /// <summary>
        /// Null means no zoom level, which is different from a zoom of 0.
        /// </summary>
        private double? _zoomLevel;
        /// <summary>
        /// An empty list and a null list can both arrive. Treat both as no selection unless the
        /// receiver is known to distinguish them.
        /// </summary>
        private List<string> _selectedElementUniqueIDs;
        private List<string> _peelData;
        /// <summary>
        /// Expected to hold exactly six values when present, with mins before maxes as listed. For
        /// example, [0, 0, 0, 10, 5, 3] clips to a 10 by 5 by 3 box at the origin. Any other count
        /// cannot be split into two corners.
        /// </summary>
        private List<double> _clippingData;
        private SharedInt? _captureItemId;
        /// <summary>
        /// Stored as an opaque string and passed through unchanged.
        /// </summary>
        private string _filterDescriptor;
        private List<int> _workPackageFilterIDs;
        private DoubleFour _measurePlane;
        /// <summary>
        /// Stored as an opaque string. It is not parsed here.
        /// </summary>
        private string _measurements;
        private string _viewPortExternalID;
        /// <summary>
        /// The public property for this field starts with a lowercase letter. Because property
        /// names are the wire names, renaming it to match the others changes the serialized key.
        /// </summary>
        private List< KeyValueSharedIntString> _pointCloudViewCaptureGroupIDs;
        /// <summary>
        /// Both map provider fields may be null. Only the custom ID uses SharedInt, while the
        /// provider type is a plain nullable int.
        /// </summary>
        private SharedInt? _activeCustomMapProviderID;
        private int? _activeMapProviderType;
        private string _mapOverlayState;

        /// <summary>
        /// View State
        /// </summary>
        public ViewStateEnum ViewState { get { return _viewState; } set { _viewState = value; } }

        /// <summary>
        /// The BuildingID that the current drawing exists under
        /// </summary>
        public int? BuildingBaseID { get { return _buildingBaseId; } set { _buildingBaseId = value; } }
        /// <summary>
        /// The UniqueID of the current drawing
        /// </summary>
        public string DrawingExternalID { get { return _drawingExternalID; } set { _drawingExternalID = value; } }

        /// <summary>
        /// The ID of the current drawing
        /// </summary>
        public int? DrawingID { get { return _drawingID; } set { _drawingID = value; } }

        /// <summary>
        /// The UniqueID of the active plan level
        /// </summary>
        public string LevelExternalID { get { return _levelExternalID; } set { _levelExternalID = value; } }

        /// <summary>
        /// The center of the view
        /// </summary>
        public DoubleTwo View2 { get { return _view2; } set { _view2 = value; } }

        /// <summary>
        /// The (center point + distance offset) of the view
        /// </summary>
        public DoubleThree View3 { get { return _view3; } set { _view3 = value; } }

        /// <summary>
        /// The normalized view direction
        /// </summary>
        public DoubleThree Dir3 { get { return _dir3; } set { _dir3 = value; } }

        /// <summary>
        /// The last (unique) click position registered (may be used to calculate click direction)
        /// </summary>
        public DoubleThree Click3 { get { return _click3; } set { _click3 = value; } }

        /// <summary>
        /// The WGS84 latitude and longitude coordinates
        /// </summary>
        public DoubleTwo LatLon { get { return _latLon; } set { _latLon = value; } }

        /// <summary>
        /// The map visualization zoom level
        /// </summary>
        public double? ZoomLevel { get { return _zoomLevel; } set { _zoomLevel = value; } }

        /// <summary>
        /// The UniqueIDs of the selected elements in the 3D model
        /// </summary>
        public List<string> SelectedElementUniqueIDs { get { return _selectedElementUniqueIDs; } set { _selectedElementUniqueIDs = value; } }

        /// <summary>
        /// Hiding done by user
        /// </summary>
        public List<string> PeelData { get { return _peelData; } set { _peelData = value; } }

        /// <summary>
        /// The 3D clip plane values in format [minX, minY, minZ, maxX, maxY, maxZ] if any active
        /// </summary>
        public List<double> ClippingData { get { return _clippingData; } set { _clippingData = value; } }

        /// <summary>
        /// The ID of the selected capture item
        /// </summary>
        public SharedInt? CaptureItemID { get { return _captureItemId; } set { _captureItemId = value; } }

        /// <summary>
        /// The actual filter used
        /// </summary>
        public string FilterDescriptor { get { return _filterDescriptor; } set { _filterDescriptor = value; } }

        /// <summary>
        /// Optional movable static filters for work packages
        /// </summary>
        public List<int> WorkPackageFilterIDs { get { return _workPackageFilterIDs; } set { _workPackageFilterIDs = value; } }

        /// <summary>
        /// Two points and a normal to visualize measurements in the 3D model
        /// </summary>
        public DoubleFour MeasurePlane { get { return _measurePlane; } set { _measurePlane = value; } }

        /// <summary>
        /// List of recorded measurements in 3D model
        /// </summary>
        public string Measurements { get { return _measurements; } set { _measurements = value; } }

        /// <summary>
        /// Only filled out with functionality where we expect to "upgrade" the model with e.g. node visibility based on activity
        /// </summary>
        public string ViewPortExternalID { get { return _viewPortExternalID; } set { _viewPortExternalID = value; } }

        /// <summary>
        /// Point Cloud groups
        /// </summary>
        public List<KeyValueSharedIntString> pointCloudViewCaptureGroupIDs { get { return _pointCloudViewCaptureGroupIDs; } set { _pointCloudViewCaptureGroupIDs = value; } }

        /// <summary>
        /// Active Custom ProviderID
        /// </summary>
        public SharedInt? ActiveCustomMapProviderID { get { return _activeCustomMapProviderID; } set { _activeCustomMapProviderID = value; } }

        public int? ActiveMapProviderType { get { return _activeMapProviderType; } set { _activeMapProviderType = value; } }

        /// <summary>
        /// An opaque overlay string, passed through unchanged.
        /// </summary>
        public string MapOverlayState { get { return _mapOverlayState; } set { _mapOverlayState = value; } }
    }

    /// <summary>
    /// A room, identified by UniqueID. Name is for display only.
    /// </summary>
    public class ViewRoom
    {
        private string _name;
        private string _uniqueID;

        //View Model
        public string Name { get { return _name; } set { _name = value; } }
        public string UniqueID { get { return _uniqueID; } set { _uniqueID = value; } }
    }
}
