/*
 * Describes the saved view behind a comment location, along with small related records for
 * clipping planes, component references, colorings, project settings and notified users. Each
 * property is a bare accessor over its own private field, so none validates, copies or derives
 * anything, and collections are shared by reference. Nullable numbers keep a value that was never
 * supplied apart from a real zero.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCommentLocationModel
    {
        private ViewLocationState _locationState;
        private string _guid;
        private PostLocationImage _snapshot;
        private string _snapshotCachePath;
        /// <summary>
        /// Null means no index was given, while 0 is a real first position, so callers must test
        /// HasValue rather than compare with zero.
        /// </summary>
        private int? _index;
        private XYZ _viewPoint;
        private XYZ _direction;
        private XYZ _upVector;
        /// <summary>
        /// AspectRatio and ViewToWorldScale may be null, but FieldOfView is a plain double whose
        /// unset value reads as 0.0, the same as an explicit 0.0.
        /// </summary>
        private double? _aspectRatio;
        private double _fieldOfView;
        private double? _viewToWorldScale;
        private CameraProjectionTypeEnum _cameraProjectionType;
        /// <summary>
        /// These lists stay null until assigned, so a model with no clipping planes may carry
        /// either null or an empty list, and readers should handle both.
        /// </summary>
        private List<BoxCommentLocationModelClippingPlane> _clippingPlanes;
        private List<BoxCommentLocationModelComponent> _selectedElements;
        private List<BoxCommentLocationModelColoring> _colorMappings;
        private List<BoxCommentLocationModelComponent> _peelingElements;
        private bool _elementsDefaultHidden;
        private string _excessiveBCFComponentsMessage;
        private int? _buildingID;
        private int? _buildingBaseID;

        public ViewLocationState LocationState { get => _locationState; set => _locationState = value; }
        public string Guid { get => _guid; set => _guid = value; }
        public PostLocationImage Snapshot { get => _snapshot; set => _snapshot = value; }
        public string SnapshotCachePath { get => _snapshotCachePath; set => _snapshotCachePath = value; }
        public int? Index { get => _index; set => _index = value; }
        public XYZ ViewPoint { get => _viewPoint; set => _viewPoint = value; }
        public XYZ Direction { get => _direction; set => _direction = value; }
        public XYZ UpVector { get => _upVector; set => _upVector = value; }
        /// <summary>
        /// This is the only member of the model marked optional, so a payload without it leaves
        /// AspectRatio null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? AspectRatio { get => _aspectRatio; set => _aspectRatio = value; }
        public double FieldOfView { get => _fieldOfView; set => _fieldOfView = value; }
        public double? ViewToWorldScale { get => _viewToWorldScale; set => _viewToWorldScale = value; }
        public CameraProjectionTypeEnum CameraProjectionType { get => _cameraProjectionType; set => _cameraProjectionType = value; }
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get => _clippingPlanes; set => _clippingPlanes = value; }
        public List<BoxCommentLocationModelComponent> SelectedElements { get => _selectedElements; set => _selectedElements = value; }
        public List<BoxCommentLocationModelColoring> ColorMappings { get => _colorMappings; set => _colorMappings = value; }
        public List<BoxCommentLocationModelComponent> PeelingElements { get => _peelingElements; set => _peelingElements = value; }
        public bool ElementsDefaultHidden { get => _elementsDefaultHidden; set => _elementsDefaultHidden = value; }
        public string ExcessiveBCFComponentsMessage { get => _excessiveBCFComponentsMessage; set => _excessiveBCFComponentsMessage = value; }
        public int? BuildingID { get => _buildingID; set => _buildingID = value; }
        public int? BuildingBaseID { get => _buildingBaseID; set => _buildingBaseID = value; }

    }

    /// <summary>
    /// A single clipping plane given by a Location and a Direction, both held by reference and
    /// unchecked.
    /// </summary>
    public class BoxCommentLocationModelClippingPlane
    {
        private XYZ _location;
        private XYZ _direction;

        public XYZ Location { get => _location; set => _location = value; }
        public XYZ Direction { get => _direction; set => _direction = value; }
    }

    /// <summary>
    /// Pairs a Color string with the component it applies to, identified by AuthoringToolID and
    /// IfcGuid; the color text is stored as given, with no format check.
    /// </summary>
    public class BoxCommentLocationModelColoring
    {
        private string _authoringToolID;
        private string _ifcGuid;
        private string _color;

        [DataMember(IsRequired = false)]
        public string AuthoringToolID { get => _authoringToolID; set => _authoringToolID = value; }
        public string IfcGuid { get => _ifcGuid; set => _ifcGuid = value; }
        public string Color { get => _color; set => _color = value; }
    }

    /// <summary>
    /// Identifies one component by up to three identifiers, and any of them may be null because
    /// nothing requires one to be set.
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        private string _authoringToolID;
        private string _ifcGuid;
        private string _uniqueID;

        [DataMember(IsRequired = false)]
        public string AuthoringToolID { get => _authoringToolID; set => _authoringToolID = value; }
        public string IfcGuid { get => _ifcGuid; set => _ifcGuid = value; }
        public string UniqueID { get => _uniqueID; set => _uniqueID = value; }
    }

    /// <summary>
    /// Project summary in which ProjectID, SiteRightID and SiteID are nullable, so a missing id
    /// reads as null rather than 0.
    /// </summary>
    public class BoxCommentProjectSetting
    {
        private string _projectName;
        private int? _projectID;
        private int? _siteRightID;
        private int? _siteID;
        private bool _hasFreeBIM;
        private bool _isFavorited;
        private string _photoURL;
        public string ProjectName { get => _projectName; set => _projectName = value; }

        public int? ProjectID { get => _projectID; set => _projectID = value; }

        public int? SiteRightID { get => _siteRightID; set => _siteRightID = value; }

        public int? SiteID { get => _siteID; set => _siteID = value; }

        /// <summary>
        /// The three members marked optional fall back to false, false and null when they are
        /// absent from the payload.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool HasFreeBIM { get => _hasFreeBIM; set => _hasFreeBIM = value; }

        [DataMember(IsRequired = false)]
        public bool IsFavorited { get => _isFavorited; set => _isFavorited = value; }

        [DataMember(IsRequired = false)]
        public string PhotoURL { get => _photoURL; set => _photoURL = value; }
    }

    /// <summary>
    /// A user to notify. SiteUserID is a non-nullable int, so an unset id reads as 0, while Name,
    /// Company and Email read as null.
    /// </summary>
    public class BoxCommentNotifiedUser
    {
        private int _siteUserID; private string _name; private string _company; private string _email;

        public int SiteUserID { get => _siteUserID; set => _siteUserID = value; }
        public string Name { get => _name; set => _name = value; }
        public string Company { get => _company; set => _company = value; }
        public string Email { get => _email; set => _email = value; }
    }
}
