/*
 * Declares plain mutable data carriers with no logic of their own. BoxCommentLocationModel records
 * a 3D view: camera points, projection, clipping planes, element lists and color mappings, each
 * list built from the three helper types that follow it. The other types hold upload metadata, a
 * prompt for choosing a building model, and the result of matching a building. Every property
 * reads and writes its own private field with no checks, so any value, null included, is kept as
 * given. No call order or shared state links the types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Camera placement is held as three points (ViewPoint, Direction, UpVector) plus field of
    /// view, optional aspect ratio and scale, and a projection kind. Scene filtering is held in the
    /// clipping-plane, selected, peeling and coloring lists, and building identifiers place the
    /// view. The setters do not check that the values agree, for example that Direction is
    /// non-zero.
    /// </summary>
    public class BoxCommentLocationModel
    {
        private string _guid;
        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        private PostLocationImage _snapshot;
        public PostLocationImage Snapshot
        {
            get { return _snapshot; }
            set { _snapshot = value; }
        }
        private string _snapshotCachePath;
        public string SnapshotCachePath
        {
            get { return _snapshotCachePath; }
            set { _snapshotCachePath = value; }
        }
        /// <summary>
        /// Nullable, so null can mean "no index given", which stays distinct from an index of 0.
        /// </summary>
        private System.Nullable<int> _index;
        public System.Nullable<int> Index
        {
            get { return _index; }
            set { _index = value; }
        }
        private BIMData3DPoint _viewPoint;
        public BIMData3DPoint ViewPoint
        {
            get { return _viewPoint; }
            set { _viewPoint = value; }
        }
        private BIMData3DPoint _direction;
        public BIMData3DPoint Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        private BIMData3DPoint _upVector;
        public BIMData3DPoint UpVector
        {
            get { return _upVector; }
            set { _upVector = value; }
        }
        /// <summary>
        /// The attribute marks the member as not required. A null value means no aspect ratio was
        /// supplied.
        /// </summary>
        private System.Nullable<double> _aspectRatio;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<double> AspectRatio
        {
            get { return _aspectRatio; }
            set { _aspectRatio = value; }
        }
        /// <summary>
        /// Unlike ViewToWorldScale and AspectRatio this is not nullable. An object that was never
        /// assigned reads 0.0, which looks the same as a real zero field of view.
        /// </summary>
        private double _fieldOfView;
        public double FieldOfView
        {
            get { return _fieldOfView; }
            set { _fieldOfView = value; }
        }
        private System.Nullable<double> _viewToWorldScale;
        public System.Nullable<double> ViewToWorldScale
        {
            get { return _viewToWorldScale; }
            set { _viewToWorldScale = value; }
        }
        /// <summary>
        /// Until assigned, this holds whichever enum member has the underlying value 0.
        /// </summary>
        private CameraProjectionTypeEnum _cameraProjectionType;
        public CameraProjectionTypeEnum CameraProjectionType
        {
            get { return _cameraProjectionType; }
            set { _cameraProjectionType = value; }
        }
        /// <summary>
        /// No initializer, so this is null on a new object, and readers must check for null before
        /// enumerating. The getter returns the stored list itself, so adding to it changes this
        /// model directly.
        /// </summary>
        private System.Collections.Generic.List<BoxCommentLocationModelClippingPlane> _clippingPlanes;
        public System.Collections.Generic.List<BoxCommentLocationModelClippingPlane> ClippingPlanes
        {
            get { return _clippingPlanes; }
            set { _clippingPlanes = value; }
        }
        /// <summary>
        /// Selected and peeling elements share one element type, so one component can appear in
        /// both lists. Nothing here prevents that.
        /// </summary>
        private System.Collections.Generic.List<BoxCommentLocationModelComponent> _selectedElements;
        public System.Collections.Generic.List<BoxCommentLocationModelComponent> SelectedElements
        {
            get { return _selectedElements; }
            set { _selectedElements = value; }
        }
        /// <summary>
        /// Null until assigned, like the other lists. Each entry pairs identifiers with a color
        /// string.
        /// </summary>
        private System.Collections.Generic.List<BoxCommentLocationModelColoring> _colorMappings;
        public System.Collections.Generic.List<BoxCommentLocationModelColoring> ColorMappings
        {
            get { return _colorMappings; }
            set { _colorMappings = value; }
        }
        private System.Collections.Generic.List<BoxCommentLocationModelComponent> _peelingElements;
        public System.Collections.Generic.List<BoxCommentLocationModelComponent> PeelingElements
        {
            get { return _peelingElements; }
            set { _peelingElements = value; }
        }
        /// <summary>
        /// A plain bool, so a new object reads false until set.
        /// </summary>
        private bool _elementsDefaultHidden;
        public bool ElementsDefaultHidden
        {
            get { return _elementsDefaultHidden; }
            set { _elementsDefaultHidden = value; }
        }
        /// <summary>
        /// Free text. Nothing here sets it from the element list sizes.
        /// </summary>
        private string _excessiveBCFComponentsMessage;
        public string ExcessiveBCFComponentsMessage
        {
            get { return _excessiveBCFComponentsMessage; }
            set { _excessiveBCFComponentsMessage = value; }
        }
        /// <summary>
        /// Both building identifiers are nullable ints and are set independently. Nothing ties
        /// BuildingID to BuildingBaseID.
        /// </summary>
        private System.Nullable<int> _buildingID;
        public System.Nullable<int> BuildingID
        {
            get { return _buildingID; }
            set { _buildingID = value; }
        }
        private System.Nullable<int> _buildingBaseID;
        public System.Nullable<int> BuildingBaseID
        {
            get { return _buildingBaseID; }
            set { _buildingBaseID = value; }
        }
        /// <summary>
        /// Marked not required, so a missing branch name is left null.
        /// </summary>
        private string _branchName;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string BranchName
        {
            get { return _branchName; }
            set { _branchName = value; }
        }
        private ViewLocationState _locationState;
        public ViewLocationState LocationState
        {
            get { return _locationState; }
            set { _locationState = value; }
        }
    }

    /// <summary>
    /// A plane given by a point (Location) and a direction. The direction is stored as given, with
    /// no normalization or zero check.
    /// </summary>
    public class BoxCommentLocationModelClippingPlane
    {
        private BIMData3DPoint _location;
        public BIMData3DPoint Location
        {
            get { return _location; }
            set { _location = value; }
        }
        private BIMData3DPoint _direction;
        public BIMData3DPoint Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
    }

    /// <summary>
    /// Color is a raw string whose format is not checked here. Either identifier may be null, and
    /// nothing requires at least one of them.
    /// </summary>
    public class BoxCommentLocationModelColoring
    {
        private string _authoringToolID;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string AuthoringToolID
        {
            get { return _authoringToolID; }
            set { _authoringToolID = value; }
        }
        private string _ifcGuid;
        public string IfcGuid
        {
            get { return _ifcGuid; }
            set { _ifcGuid = value; }
        }
        private string _color;
        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }
    }

    /// <summary>
    /// Three independent identifier strings, any of which may be null. Code that resolves an
    /// element must choose which one to trust when they disagree.
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        private string _authoringToolID;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string AuthoringToolID
        {
            get { return _authoringToolID; }
            set { _authoringToolID = value; }
        }
        private string _ifcGuid;
        public string IfcGuid
        {
            get { return _ifcGuid; }
            set { _ifcGuid = value; }
        }
        private string _uniqueID;
        public string UniqueID
        {
            get { return _uniqueID; }
            set { _uniqueID = value; }
        }
    }

    /// <summary>
    /// The ID properties wrap LongId in Nullable&lt;T&gt;, which the language allows only for value
    /// types, so LongId is a struct. Null here means "not provided", as opposed to a default
    /// LongId.
    /// </summary>
    public class BoxUploadMetaData
    {
        private string _filename;
        /// <summary>
        ///     The filename of the uploaded file
        /// </summary>
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        /// <summary>
        /// Null for a file that is not a sub file. The setter does not check that a non-null value
        /// refers to a different file.
        /// </summary>
        private System.Nullable<LongId> _masterID;
        /// <summary>
        ///     The ID of the master file if this is a sub file
        /// </summary>
        public System.Nullable<LongId> MasterID
        {
            get { return _masterID; }
            set { _masterID = value; }
        }
        /// <summary>
        /// Optional member. It stays null when the upload was not a merged file.
        /// </summary>
        private System.Nullable<LongId> _areaFileID;
        /// <summary>
        ///     merged file ID if the uploaded file was a merged file
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<LongId> AreaFileID
        {
            get { return _areaFileID; }
            set { _areaFileID = value; }
        }
        private System.Nullable<LongId> _folderID;
        /// <summary>
        ///     ID of the folder in where the file has been uploaded 
        /// </summary>
        public System.Nullable<LongId> FolderID
        {
            get { return _folderID; }
            set { _folderID = value; }
        }
        /// <summary>
        /// Null until assigned. The getter returns the stored list itself, so changes made through
        /// it are visible to every holder of this object.
        /// </summary>
        private System.Collections.Generic.List<KeyValueRPC_IDString> _properties;
        /// <summary>
        ///     All properties that can be set for a file
        /// </summary>
        public System.Collections.Generic.List<KeyValueRPC_IDString> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }
        /// <summary>
        /// Optional and nullable. An unset status reads null, not a default code.
        /// </summary>
        private System.Nullable<LongId> _statusCodeID;
        /// <summary>
        ///     Upload status code
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<LongId> StatusCodeID
        {
            get { return _statusCodeID; }
            set { _statusCodeID = value; }
        }
        /// <summary>
        /// Optional, left null when no path is supplied.
        /// </summary>
        private string _dbePdfFilePath;
        /// <summary>
        ///     For internal use only
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string DbePdfFilePath
        {
            get { return _dbePdfFilePath; }
            set { _dbePdfFilePath = value; }
        }
        /// <summary>
        /// Optional. Null when no log entry is linked.
        /// </summary>
        private System.Nullable<LongId> _uploadLogID;
        /// <summary>
        ///     For internal use only
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<LongId> UploadLogID
        {
            get { return _uploadLogID; }
            set { _uploadLogID = value; }
        }
        /// <summary>
        /// Optional. Null when no package was chosen.
        /// </summary>
        private System.Nullable<LongId> _selectedPackageID;
        /// <summary>
        ///     For internal use only
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<LongId> SelectedPackageID
        {
            get { return _selectedPackageID; }
            set { _selectedPackageID = value; }
        }
    }

    /// <summary>
    /// Carries a suggested model plus the text for an optional prompt. DisplayMessage and Title are
    /// used only when ShowMsgBox is true, but nothing here enforces that pairing.
    /// </summary>
    public class BuildingModelSelection
    {
        private string _buildingModelExternalId;
        /// <summary>
        ///     Filename of the building model that is presumed to be a good match
        /// </summary>
        public string BuildingModelExternalId
        {
            get { return _buildingModelExternalId; }
            set { _buildingModelExternalId = value; }
        }
        /// <summary>
        /// A plain bool, so a new object reads false until set.
        /// </summary>
        private bool _showMsgBox;
        /// <summary>
        ///     Should the markup window show a message box asking if we should continue or stop?
        /// </summary>
        public bool ShowMsgBox
        {
            get { return _showMsgBox; }
            set { _showMsgBox = value; }
        }
        /// <summary>
        /// Free text with no length or null check, possibly null.
        /// </summary>
        private string _displayMessage;
        public string DisplayMessage
        {
            get { return _displayMessage; }
            set { _displayMessage = value; }
        }
        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
    }

    /// <summary>
    /// Reports one matching attempt: the name searched, a status enum value and a free-text detail.
    /// Until Status is set it holds the enum member whose underlying value is 0.
    /// </summary>
    public class BuildingStatus
    {
        private string _name;
        /// <summary>
        ///     Name of the Building base that is used for finding appropriate building model
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private BuildingStatusEnum _status;
        /// <summary>
        ///     If trying to find the best matching building there can be different results. This value says if a match has been found or if there are multiple choices
        /// </summary>
        public BuildingStatusEnum Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Free text for display, not parsed back into counts by anything in this file.
        /// </summary>
        private string _statusDetail;
        /// <summary>
        ///     StatusDetail will typically say something like how many buildings were found
        /// </summary>
        public string StatusDetail
        {
            get { return _statusDetail; }
            set { _statusDetail = value; }
        }
        /// <summary>
        /// A plain int, so an unassigned object reads 0. Callers cannot tell "no rights ID" from an
        /// ID of 0.
        /// </summary>
        private int _siteRightsID;
        public int SiteRightsID
        {
            get { return _siteRightsID; }
            set { _siteRightsID = value; }
        }
    }
}
