/*
 * Holds the saved state of a 3D view attached to a comment: camera placement and projection,
 * clipping planes, selected, coloured and peeled elements, an optional snapshot image, and the
 * building and branch it belongs to. Every member is a plain settable property with no logic.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad {
    public class BoxCommentLocationModel {
        public string Guid { get; set; }
        public PostLocationImage Snapshot { get; set; }

        public string SnapshotCachePath { get; set; }
        public int? Index { get; set; }
        public BoxVector ViewPoint { get; set; }
        public BoxVector Direction { get; set; }
        public BoxVector UpVector { get; set; }
        public double? AspectRatio { get; set; }
        /// <summary>
        /// Unlike AspectRatio and ViewToWorldScale, this is not nullable, so an unset value reads
        /// as 0.
        /// </summary>
        public double FieldOfView { get; set; }
        public double? ViewToWorldScale { get; set; }
        public CameraProjection CameraProjectionType { get; set; }
        /// <summary>
        /// These lists have no initializer and stay null until assigned.
        /// </summary>
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }
        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }
        public bool ElementsDefaultHidden { get; set; }
        public string ExcessiveBcfComponentsMessage { get; set; }
        public int? BuildingId { get; set; }
        public int? BuildingBaseId { get; set; }
        public string BranchName { get; set; }
        public ViewLocationState LocationState { get; set; }
    }
}
