using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// CommentLocationModel
    /// </summary>
    public class BoxCommentLocationModel
    {
        #region Properties
        /// <summary>
        /// Gets or sets the identifier for the viewpoint location
        /// </summary>
        string guid;

        /// <summary>
        /// Gets or sets the snapshot
        /// </summary>
        PostLocationImage snapshot;

        /// <summary>
        /// The location of the snapshot on the CAD client
        /// </summary>
        string snapshotCachePath;

        /// <summary>
        /// Gets or sets the index, used for sorting viewpoints (not required in BCF) 
        /// </summary>
        int? index;

        /// <summary>
        /// Gets the/or sets the position of the camera
        /// </summary>
        CoordinateRPC viewPoint;

        /// <summary>
        /// Gets the/or sets the direction the camera is facing
        /// </summary>
        CoordinateRPC direction;

        /// <summary>
        /// Gets the/or sets the which way is up in the viewpoint
        /// </summary>
        CoordinateRPC upVector;

        /// <summary>
        /// Gets the/or sets the aspect ratio of the viewpoint
        /// </summary>
        double? aspectRatio;

        /// <summary>
        /// Gets the/or sets the field of view of the viewpoint
        /// </summary>
        double fieldOfView;

        /// <summary>
        /// Gets the/or sets the viewToWorldScale of the viewpoint
        /// </summary>
        double? viewToWorldScale;

        /// <summary>
        /// Gets or sets the type of the camera Projection.
        /// </summary>
        /// <value>
        /// The type of the camera Projection.
        /// </value>
        CameraProjectionTypeEnum cameraProjectionType;

        /// <summary>
        /// Gets or sets the clipping planes.
        /// </summary>
        /// <value>The clipping planes.</value>
        List<BoxCommentLocationModelClippingPlane> clippingPlanes;

        /// <summary>
        /// Gets or sets the viewpoint components.
        /// </summary>
        /// <value>The viewpoint components.</value>
        List<BoxCommentLocationModelComponent> selectedElements;
       
        /// <summary>
        /// Gets or sets the color mappings.
        /// </summary>
        /// <value>The color mappings.</value>
        List<BoxCommentLocationModelColoring> colorMappings;

        /// <summary>
        /// Gets or sets the peeling elements are components that will disappear from view (if they are touching a clipping plane it will be shown) - used for peeling
        /// </summary>
        /// <value>The peeling elements.</value>
        List<BoxCommentLocationModelComponent> peelingElements;

        /// <summary>
        /// Gets or sets a value indicating whether elements default hidden state.
        /// </summary>
        /// <value><c>true</c> if [elements default hidden]; otherwise, <c>false</c>.</value>
        bool elementsDefaultHidden;

        /// <summary>
        /// Gets or sets the excessive BCF components message.
        /// </summary>
        /// <value>The excessive BCFComponents message.</value>
        string excessiveBCFComponentsMessage;

        /// <summary>
        /// Gets or sets the building identifier.
        /// </summary>
        /// <value>The building identifier.</value>
        int? buildingID;

        /// <summary>
        /// Gets or sets the building base identifier.
        /// </summary>
        /// <value>The building base identifier.</value>
        int? buildingBaseID;

        /// <summary>
        /// Gets or sets the name of the branch.
        /// </summary>
        /// <value>The name of the branch.</value>
        string branchName;

        /// <summary>
        /// Gets or sets the state of the location.
        /// </summary>
        /// <value>
        /// The state of the location.
        /// </value>
        ViewLocationState locationState;

        #endregion

        #region accesor

        /// <summary>
        /// Gets or sets the <see cref="Guid"/> of the comment's location (non BCF)
        /// </summary>
        public string Guid { get => guid; set => guid = value; }

        /// <summary>
        /// Gets or sets the Snapshot image
        /// </summary>
        public PostLocationImage Snapshot { get => snapshot; set => snapshot = value; }

        /// <summary>
        /// Gets or sets the file path to the local snapshot
        /// </summary>
        public string SnapshotCachePath { get => snapshotCachePath; set => snapshotCachePath = value; }

        /// <summary>
        /// Gets or sets the index, a way to order the locations 
        /// </summary>
        public int? Index { get => index; set => index = value; }

        /// <summary>
        /// Gets or sets the coordinate of the camera (view point)
        /// </summary>
        public CoordinateRPC ViewPoint { get => viewPoint; set => viewPoint = value; }

        /// <summary>
        /// Gets or sets the direction the camera is facing
        /// </summary>
        public CoordinateRPC Direction { get => direction; set => direction = value; }

        /// <summary>
        /// Gets or sets the up vector
        /// </summary>
        public CoordinateRPC UpVector { get => upVector; set => upVector = value; }

        /// <summary>
        /// Gets or sets the aspect ratio of the viewpoint
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? AspectRatio { get => aspectRatio; set => aspectRatio = value; }

        /// <summary>
        /// Gets or sets the field of view related to camera
        /// </summary>
        public double FieldOfView { get => fieldOfView; set => fieldOfView = value; }

        /// <summary>
        /// Gets or sets the view To World Scale related to camera
        /// </summary>
        public double? ViewToWorldScale { get => viewToWorldScale; set => viewToWorldScale = value; }

        /// <summary>
        /// Gets or sets the type of the camera Projection.
        /// </summary>
        /// <value>
        /// The type of the camera Projection.
        /// </value>
        public CameraProjectionTypeEnum CameraProjectionType { get => cameraProjectionType; set => cameraProjectionType = value; }

        /// <summary>
        /// Gets or sets the clipping planes.
        /// </summary>
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get => clippingPlanes; set => clippingPlanes = value; }

        /// <summary>
        /// Gets or sets the components to be 'selected and focused'
        /// </summary>
        public List<BoxCommentLocationModelComponent> SelectedElements { get => selectedElements; set => selectedElements = value; }

        /// <summary>
        /// Gets or sets the coloring of components
        /// </summary>
        public List<BoxCommentLocationModelColoring> ColorMappings { get => colorMappings; set => colorMappings = value; }

        /// <summary>
        /// Gets or sets the peeling elements. (Things that will be hidden unless they are touching a clipping plane (in which case they will become visible again)
        /// </summary>
        public List<BoxCommentLocationModelComponent> PeelingElements { get => peelingElements; set => peelingElements = value; }

        /// <summary>
        /// Gets or sets a value indicating whether elements default hidden state.
        /// </summary>
        /// <value><c>true</c> if [elements default hidden]; otherwise, <c>false</c>.</value>
        public bool ElementsDefaultHidden { get => elementsDefaultHidden; set => elementsDefaultHidden = value; }

        /// <summary>
        /// Gets or sets the excessive BCF components message.
        /// </summary>
        public string ExcessiveBCFComponentsMessage { get => excessiveBCFComponentsMessage; set => excessiveBCFComponentsMessage = value; }

        /// <summary>
        /// Gets or sets the building identifier.
        /// </summary>
        public int? BuildingID { get => buildingID; set => buildingID = value; }

        /// <summary>
        /// Gets or sets the building base identifier.
        /// </summary>
        public int? BuildingBaseID { get => buildingBaseID; set => buildingBaseID = value; }

        /// <summary>
        /// Gets or sets the name of the branch.
        /// </summary>
        /// <value>
        /// The name of the branch.
        /// </value>
        [DataMember(IsRequired = false)]
        public string BranchName { get => branchName; set => branchName = value; }

        /// <summary>
        /// Gets or sets the state of the location.
        /// </summary>
        /// <value>
        /// The state of the location.
        /// </value>
        public ViewLocationState LocationState { get => locationState; set => locationState = value; }

        #endregion

    }

    /// <summary>
    /// CommentLocationModelClippingPlane
    /// </summary>
    public class BoxCommentLocationModelClippingPlane
    {
        #region Properties

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        CoordinateRPC location;

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>The direction.</value>
        CoordinateRPC direction;
        #endregion

        #region Accesors
        /// <summary>
        /// Gets or sets the Location of the clipping plane
        /// </summary>
        /// <value>
        /// The coordinates.
        /// </value>
        public CoordinateRPC Location { get => location; set => location = value; }
        /// <summary>
        /// Gets or sets the Direction of the clipping plane
        /// </summary>
        public CoordinateRPC Direction { get => direction; set => direction = value; }
        #endregion
    }

    /// <summary>
    /// CommentLocationModelComponent
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        #region Properties
        /// <summary>
        /// Gets or sets the authoring tool identifier.
        /// </summary>
        /// <value>The authoring tool identifier.</value>
        string authoringToolID;

        /// <summary>
        /// Gets or sets the ifc unique identifier.
        /// </summary>
        /// <value>The ifc unique identifier.</value>
        string ifcGuid;

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        string uniqueID;
        #endregion

        #region Accesors
        /// <summary>
        /// Gets or sets the authoring tool identifier.
        /// </summary>
        /// <value>The authoring tool identifier.</value>
        [DataMember(IsRequired = false)]
        public string AuthoringToolID { get => authoringToolID; set => authoringToolID = value; }

        /// <summary>
        /// Gets or sets the ifc unique identifier.
        /// </summary>
        /// <value>The ifc unique identifier.</value>
        public string IfcGuid { get => ifcGuid; set => ifcGuid = value; }

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public string UniqueID { get => uniqueID; set => uniqueID = value; }
        #endregion
    }

    /// <summary>
    /// CommentLocationModelColoring
    /// </summary>
    public class BoxCommentLocationModelColoring
    {

        #region Properties

        /// <summary>
        /// Gets or sets the authoring tool identifier.
        /// </summary>
        /// <value>The authoring tool identifier.</value>
        string authoringToolID;

        /// <summary>
        /// Gets or sets the ifc unique identifier.
        /// </summary>
        /// <value>The ifc unique identifier.</value>
        string ifcGuid;

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        string color;
        #endregion

        #region Accesors
        /// <summary>
        /// Gets or sets the authoring tool identifier.
        /// </summary>
        /// <value>The authoring tool identifier.</value>
        [DataMember(IsRequired = false)]
        public string AuthoringToolID { get => authoringToolID; set => authoringToolID = value; }

        /// <summary>
        /// Gets or sets the ifc unique identifier.
        /// </summary>
        /// <value>The ifc unique identifier.</value>
        public string IfcGuid { get => ifcGuid; set => ifcGuid = value; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public string Color { get => color; set => color = value; }
        #endregion
    }
}
