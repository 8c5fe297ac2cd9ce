/*
 * Describes a saved view for a comment, with camera pose, projection, scale, snapshot image,
 * clipping planes, and the model components that are selected, peeled or recolored. Components and
 * colorings refer to elements by authoring-tool ID and IFC GUID. A location can also name its
 * building, building base and branch.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Comments.Models
{
    public class BoxCommentLocationModel
    {
        public string Guid { get; set; }
        public PostLocationImage Snapshot { get; set; }
        public string SnapshotCachePath { get; set; }
        /// <summary>
        /// Index, AspectRatio and ViewToWorldScale use null for a value that was never set, but
        /// FieldOfView is not nullable and defaults to 0.
        /// </summary>
        public int? Index { get; set; }
        public Vector33 ViewPoint { get; set; }
        public Vector33 Direction { get; set; }
        public Vector33 UpVector { get; set; }
        public double? AspectRatio { get; set; }
        public double FieldOfView { get; set; }
        public double? ViewToWorldScale { get; set; }
        public ProjectionType CameraProjectionType { get; set; }
        /// <summary>
        /// None of the lists have initializers, so each one stays null until it is assigned and
        /// must be checked before iterating.
        /// </summary>
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }

        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }

        public bool ElementsDefaultHidden { get; set; }
        public string ExcessiveBcfComponentsMessage { get; set; }
        public EntityId? BuildingID { get; set; }
        public EntityId? BuildingBaseID { get; set; }
        public string BranchName { get; set; }
        public ViewLocationState LocationState { get; set; }
    }

    public class BoxCommentLocationModelClippingPlane
    {
        public Vector33 Location { get; set; }
        public Vector33 Direction { get; set; }
    }

    public class BoxCommentLocationModelColoring
    {
        public string AuthoringToolID { get; set; }
        public string IfcGuid { get; set; }
        public string Color { get; set; }
    }

    public class BoxCommentLocationModelComponent
    {
        public string AuthoringToolID { get; set; }

        public string IfcGuid { get; set; }

        public string UniqueID { get; set; }
    }
}
