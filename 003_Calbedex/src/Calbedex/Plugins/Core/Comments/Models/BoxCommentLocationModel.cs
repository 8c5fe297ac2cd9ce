/*
 * Plain data classes that hold a saved view for a comment: camera pose and projection, clipping
 * planes, selected, coloured and peeled elements, an optional snapshot image, and the building and
 * branch it belongs to. No member carries logic, and every property is a public get/set. None of
 * the lists is initialised, so each stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models
{
    public class BoxCommentLocationModel
    {
        public string Guid { get; set; }

        public PostLocationImage Snapshot { get; set; }

        public string SnapshotCachePath { get; set; }

        /// <summary>
        /// Nullable, so a missing index can be told apart from index zero.
        /// </summary>
        public int? Index { get; set; }

        public Vector3 ViewPoint { get; set; }
        public Vector3 Direction { get; set; }
        public Vector3 UpVector { get; set; }
        /// <summary>
        /// AspectRatio and ViewToWorldScale are nullable and may be absent, unlike FieldOfView,
        /// which always holds a value and defaults to zero.
        /// </summary>
        public double? AspectRatio { get; set; }
        public double FieldOfView { get; set; }
        public double? ViewToWorldScale { get; set; }
        public ProjectionType CameraProjectionType { get; set; }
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
        public Vector3 Location { get; set; }
        public Vector3 Direction { get; set; }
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
