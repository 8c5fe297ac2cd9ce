/*
 * Plain data model for a saved comment view: camera pose and projection, clipping planes,
 * selected, peeled and colored elements, and the building, branch and location state the view
 * belongs to. It has no behavior, so consumers must handle null lists and unset nullable values
 * themselves.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxApp;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxCommentLocationModel
    {
        // Unique guid for the view
        public string Guid { get; set; }

        // Information about the snapshot
        public PostLocationImage Snapshot { get; set; }
        public string SnapshotCachePath { get; set; }

        // View point information
        public int? Index { get; set; }
        /// <summary>
        /// ViewPoint, Direction and UpVector together give camera position and orientation.
        /// AspectRatio and ViewToWorldScale are nullable and may be absent, while FieldOfView is
        /// not nullable and defaults to 0.
        /// </summary>
        public Api.Point ViewPoint { get; set; }
        public Api.Point Direction { get; set; }
        public Api.Point UpVector { get; set; }
        public double? AspectRatio { get; set; }
        public double FieldOfView { get; set; }
        public double? ViewToWorldScale { get; set; }
        public Api.Structs.View.CameraProjectionType CameraProjectionType { get; set; }

        // Custom grouped values
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }
        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }
        public bool ElementsDefaultHidden { get; set; }

        // Additional non-uniform information
        public string ExcessiveBcfComponentsMessage { get; set; }

        // State info
        public int? BuildingId { get; set; }
        public int? BuildingBaseId { get; set; }
        public string BranchName { get; set; }
        public ViewLocationState LocationState { get; set; }
    }

    /// <summary>
    /// A clipping plane is stored as a point on the plane plus its direction.
    /// </summary>
    public class BoxCommentLocationModelClippingPlane
    {
        public Api.Point Location { get; set; }
        public Api.Point Direction { get; set; }
    }

    public class BoxCommentLocationModelColoring
    {
        public string AuthoringToolId { get; set; }
        public string IfcGuid { get; set; }
        public string Color { get; set; }
    }

    /// <summary>
    /// An element can be identified by any of three ids, and nothing here requires all of them to
    /// be set.
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        public string AuthoringToolId { get; set; }
        public string IfcGuid { get; set; }
        public string UniqueId { get; set; }
    }
}
