using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models
{
    /// <summary>
    /// Defines a camera view for a box comment, i.e. an anchor for either a comment that relates to
    /// specific location in a graph or, specific building component in the graph or, a user-defined
    /// location.
    /// </summary>
    public class BoxCommentLocationModel
    {
        /// <summary>
        /// The identifier used when referencing the camera location in BCF documents.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// A screenshot of the graph taken when the box comment was created and/or when the
        /// corresponding camera view was saved.
        /// </summary>
        public PostLocationImage Snapshot { get; set; }

        /// <summary>
        /// Path to the cached snapshot.
        /// </summary>
        public string SnapshotCachePath { get; set; }

        /// <summary>
        /// The index of the camera view in <see cref="Comment.Locations"/> for a comment.
        /// Optional if there is only one camera view.
        /// </summary>
        public int? Index { get; set; }

        /// <summary>
        /// The point from which the camera view is looking at the graph.
        /// </summary>
        public Vector3 ViewPoint { get; set; }

        /// <summary>
        /// The view direction of the camera, i.e. a vector from the <see cref="ViewPoint"/> in the
        /// direction in which the camera is pointed.
        /// </summary>
        public Vector3 Direction { get; set; }

        /// <summary>
        /// A vector representing the "up" direction of the camera, meaning which direction in 3D
        /// space the camera considers "up". This allows navigation software to rotate the camera
        /// around the <see cref="Direction"/> axis while viewing the graph so that the "up" direction
        /// is properly maintained.
        /// </summary>
        public Vector3 UpVector { get; set; }

        /// <summary>
        /// The aspect ratio primarily influences whether the graph area, i.e. the area within the
        /// camera view display that shows the 3D graph, is considered to have a landscape
        /// (horizontal) or portrait (vertical) orientation. If the aspect ratio is &gt; 1, we have a
        /// landscape orientation, whereas an aspect ratio between 0 and 1 indicates a portrait
        /// orientation.
        /// Optional.
        /// </summary>
        public double? AspectRatio { get; set; }

        /// <summary>
        /// The vertical field of view of the camera measured in degrees.
        /// </summary>
        public double FieldOfView { get; set; }

        /// <summary>
        /// Locations are in model coordinates while camera view display is measured in device
        /// pixels. Hence, when we say that a UI element has a specific size in pixels, we need to
        /// know the scale between those worlds in order to display the element as intended by its
        /// creator.
        /// Optional.
        /// </summary>
        public double? ViewToWorldScale { get; set; }

        /// <summary>
        /// This property determines whether the camera view uses perspective or parallel
        /// projection.
        /// </summary>
        public ProjectionType CameraProjectionType { get; set; }

        /// <summary>
        /// Optional list of clipping planes that are active for the saved camera view,
        /// e.g. <see cref="BoxCommentLocationModelClippingPlane"/>s generated from clipping boxes.
        /// </summary>
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }

        /// <summary>
        /// Optional list of building component nodes that should be highlighted when the box comment
        /// location is accessed.
        /// </summary>
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }

        /// <summary>
        /// Optional list of rules for coloring building component nodes to highlight them when the
        /// box comment location is accessed.
        /// </summary>
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }

        /// <summary>
        /// Optional list of building components that should have their surfaces peeled, i.e. making
        /// the component translucent, or hidden, when the box comment location is accessed.
        /// </summary>
        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }

        /// <summary>
        /// Optional flag for whether all building component nodes should be hidden by default,
        /// defaults to <c>false</c>.
        /// </summary>
        public bool ElementsDefaultHidden { get; set; }

        /// <summary>
        /// Optional informative message when too many building component nodes are to be shown or
        /// highlighted.
        /// </summary>
        public string ExcessiveBcfComponentsMessage { get; set; }

        /// <summary>
        /// The ID of the graph version that the camera view pertains to.
        /// Optional.
        /// </summary>
        public BimBuildingId? BuildingID { get; set; }

        /// <summary>
        /// The ID of the base graph version that the camera view pertains to, relating to the
        /// comparison feature.
        /// Optional.
        /// </summary>
        public BimBuildingId? BuildingBaseID { get; set; }

        /// <summary>
        /// The name of the branch the graph version that the camera view pertains to has.
        /// Optional.
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// Useful for inline comments.
        /// </summary>
        public ViewLocationState LocationState { get; set; }
    }

    /// <summary>
    /// Defines a clipping plane to be used in a <see cref="BoxCommentLocationModel"/>.
    /// </summary>
    public class BoxCommentLocationModelClippingPlane
    {
        /// <summary>
        /// The location of the clipping plane in 3D space.
        /// </summary>
        public Vector3 Location { get; set; }

        /// <summary>
        /// The direction of the clipping plane. Basically this direction specifies which side of
        /// the plane is being clipped off.
        /// </summary>
        public Vector3 Direction { get; set; }
    }

    /// <summary>
    /// Defines a color mapping to be used in a <see cref="BoxCommentLocationModel"/>.
    /// </summary>
    public class BoxCommentLocationModelColoring
    {
        /// <summary>
        /// The authoring tool specific identifier for a component.
        /// Optional.
        /// </summary>
        public string AuthoringToolID { get; set; }

        /// <summary>
        /// The IFC identifier of the building component.
        /// Optional.
        /// </summary>
        public string IfcGuid { get; set; }

        /// <summary>
        /// The color of the building component.
        /// </summary>
        public string Color { get; set; }
    }

    /// <summary>
    /// Defines a building component to be used in a
    /// <see cref="BoxCommentLocationModel"/>.
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        /// <summary>
        /// The authoring tool specific identifier for a component.
        /// Optional.
        /// </summary>
        public string AuthoringToolID { get; set; }

        /// <summary>
        /// The IFC identifier of the building component.
        /// </summary>
        public string IfcGuid { get; set; }

        /// <summary>
        /// The unique identifier for identifying a component node in the graph mapping to the
        /// building component.
        /// </summary>
        public string UniqueID { get; set; }
    }
}
