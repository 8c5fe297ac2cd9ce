/*
 * Holds camera vectors, a field of view, an optional aspect ratio and scale, a projection type,
 * clipping planes, and element lists for selection, coloring and peeling, plus building and branch
 * identifiers. BoxCommentLocationModel exposes these as get/set properties. Three small companion
 * classes each hold one clipping plane, one color mapping or one component reference, and the
 * model reaches them through its lists. No member checks, normalizes or converts a value. Every
 * list and string stays null until a caller assigns it.
 */
namespace Calbedex.Plugins.Core.RPC
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public class BoxCommentLocationModel
    {
        private string _Guid;

        public string Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        /// <summary>
        /// Snapshot and SnapshotCachePath are set independently, and nothing keeps the cached path
        /// in step with the image object.
        /// </summary>
        private PostLocationImage _Snapshot;

        public PostLocationImage Snapshot
        {
            get { return _Snapshot; }
            set { _Snapshot = value; }
        }

        private string _SnapshotCachePath;
        public string SnapshotCachePath
        {
            get { return _SnapshotCachePath; }
            set { _SnapshotCachePath = value; }
        }

        /// <summary>
        /// Nullable, so null stays distinct from a real index of 0.
        /// </summary>
        private int? _Index;
        public int? Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        /// <summary>
        /// ViewPoint, Direction and UpVector are stored as given. They are not normalized, and
        /// nothing checks that Direction and UpVector are perpendicular.
        /// </summary>
        private Vector3DRPC _ViewPoint;

        public Vector3DRPC ViewPoint
        {
            get { return _ViewPoint; }
            set { _ViewPoint = value; }
        }

        private Vector3DRPC _Direction;

        public Vector3DRPC Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }

        private Vector3DRPC _UpVector;

        public Vector3DRPC UpVector
        {
            get { return _UpVector; }
            set { _UpVector = value; }
        }

        /// <summary>
        /// AspectRatio and ViewToWorldScale can both be null, but FieldOfView below cannot, so an
        /// unset field of view reads as 0.0 rather than null.
        /// </summary>
        private double? _AspectRatio;

        [DataMember(IsRequired = false)]
        public double? AspectRatio
        {
            get { return _AspectRatio; }
            set { _AspectRatio = value; }
        }

        private double _FieldOfView;

        public double FieldOfView
        {
            get { return _FieldOfView; }
            set { _FieldOfView = value; }
        }

        private double? _ViewToWorldScale;

        public double? ViewToWorldScale
        {
            get { return _ViewToWorldScale; }
            set { _ViewToWorldScale = value; }
        }

        /// <summary>
        /// Holds the enum's zero value when never assigned.
        /// </summary>
        private CameraProjectionTypeEnum _CameraProjectionType;

        public CameraProjectionTypeEnum CameraProjectionType
        {
            get { return _CameraProjectionType; }
            set { _CameraProjectionType = value; }
        }

        private List<BoxCommentLocationModelClippingPlane> _ClippingPlanes;

        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes
        {
            get { return _ClippingPlanes; }
            set { _ClippingPlanes = value; }
        }

        /// <summary>
        /// SelectedElements and PeelingElements share the component type, so the same element can
        /// appear in both lists. Nothing here removes duplicates.
        /// </summary>
        private List<BoxCommentLocationModelComponent> _SelectedElements;

        public List<BoxCommentLocationModelComponent> SelectedElements
        {
            get { return _SelectedElements; }
            set { _SelectedElements = value; }
        }

        private List<BoxCommentLocationModelColoring> _ColorMappings;

        public List<BoxCommentLocationModelColoring> ColorMappings
        {
            get { return _ColorMappings; }
            set { _ColorMappings = value; }
        }

        private List<BoxCommentLocationModelComponent> _PeelingElements;

        public List<BoxCommentLocationModelComponent> PeelingElements
        {
            get { return _PeelingElements; }
            set { _PeelingElements = value; }
        }

        private bool _ElementsDefaultHidden;

		public bool ElementsDefaultHidden
        {
            get { return _ElementsDefaultHidden; }
            set { _ElementsDefaultHidden = value; }
        }

        private string _ExcessiveBCFComponentsMessage;
        public string ExcessiveBCFComponentsMessage
        {
            get { return _ExcessiveBCFComponentsMessage; }
            set { _ExcessiveBCFComponentsMessage = value; }
        }

        /// <summary>
        /// BuildingID and BuildingBaseID are nullable and independent, so either may be set without
        /// the other.
        /// </summary>
        private int? _BuildingID;
        public int? BuildingID
        {
            get { return _BuildingID; }
            set { _BuildingID = value; }
        }

        private int? _BuildingBaseID;
        public int? BuildingBaseID
        {
            get { return _BuildingBaseID; }
            set { _BuildingBaseID = value; }
        }

        /// <summary>
        /// Optional for a serializer that honors DataMember, so input without it leaves BranchName
        /// null.
        /// </summary>
        private string _BranchName;

        [DataMember(IsRequired = false)]
        public string BranchName
        {
            get { return _BranchName; }
            set { _BranchName = value; }
        }

        private ViewLocationState _LocationState;
        public ViewLocationState LocationState
        {
            get { return _LocationState; }
            set { _LocationState = value; }
        }
    }

    /// <summary>
    /// Describes one clipping plane as a point and a direction, both stored as given with no
    /// normalization.
    /// </summary>
    public class BoxCommentLocationModelClippingPlane
    {
        private Vector3DRPC _Location;
        private Vector3DRPC _Direction;
        public Vector3DRPC Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        public Vector3DRPC Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
    }

    public class BoxCommentLocationModelColoring
    {
        private string _AuthoringToolID;
        private string _IfcGuid;
        /// <summary>
        /// Color is a free string, and no format is parsed or checked here.
        /// </summary>
        private string _Color;

        [DataMember(IsRequired = false)]
        public string AuthoringToolID
        {
            get { return _AuthoringToolID; }
            set { _AuthoringToolID = value; }
        }
        public string IfcGuid
        {
            get { return _IfcGuid; }
            set { _IfcGuid = value; }
        }
        public string Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
    }

    /// <summary>
    /// Refers to one element by up to three identifiers. Nothing checks that any of them is set,
    /// and they are not cross-checked.
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        private string _AuthoringToolID;
        private string _IfcGuid;
        private string _UniqueID;

        [DataMember(IsRequired = false)]
        public string AuthoringToolID
        {
            get { return _AuthoringToolID; }
            set { _AuthoringToolID = value; }
        }
        public string IfcGuid
        {
            get { return _IfcGuid; }
            set { _IfcGuid = value; }
        }

        public string UniqueID
        {
            get { return _UniqueID; }
            set { _UniqueID = value; }
        }
    }
}
