/*
 * Describes the saved camera and element state attached to a comment location, exchanged over RPC
 * as plain settable properties. Camera vectors use Point3D, while selected and peeling elements
 * share one component type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCommentLocationModel
    {
        public ViewLocationState LocationState { get; set; }
        public string Guid { get; set; }

        public PostLocationImage Snapshot { get; set; }

        public string SnapshotCachePath { get; set; }
        /// <summary>
        /// Nullable, so a missing index is null rather than zero.
        /// </summary>
        public int? Index { get; set; }
        public Point3D ViewPoint { get; set; }
        public Point3D Direction { get; set; }
        public Point3D UpVector { get; set; }

        /// <summary>
        /// Unlike FieldOfView, which defaults to 0, aspect ratio and view-to-world scale are
        /// nullable and can be left unset.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? AspectRatio { get; set; }
        public double FieldOfView { get; set; }
        public double? ViewToWorldScale { get; set; }
        public CameraProjectionTypeEnum CameraProjectionType { get; set; }
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }
        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }
        public bool ElementsDefaultHidden { get; set; }
        public string ExcessiveBCFComponentsMessage { get; set; }
        public int? BuildingID { get; set; }
        public int? BuildingBaseID { get; set; }
    }

    /// <summary>
    /// Pairs a Location point with a Direction vector for one clipping plane.
    /// </summary>
    public class BoxCommentLocationModelClippingPlane
    {
        public Point3D Location { get; set; }
        public Point3D Direction { get; set; }
    }

    public class BoxCommentLocationModelColoring
    {
        [DataMember(IsRequired = false)]
        public string AuthoringToolID { get; set; }
        public string IfcGuid { get; set; }
        public string Color { get; set; }
    }

    /// <summary>
    /// Identifies an element by up to three IDs; any of them may be null.
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        [DataMember(IsRequired = false)]
        public string AuthoringToolID { get; set; }
        public string IfcGuid { get; set; }
        public string UniqueID { get; set; }
    }
}
