/*
 * Mutable property bag for a saved camera view: eye point, direction and up vectors, projection
 * settings, clipping planes, element selections, colorings, peeled elements, an optional snapshot
 * and building context. It has no logic or validation. Every member is an auto-property without an
 * initializer, so the lists start as null rather than empty and must be checked before iterating.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxCommentLocationModel
    {
        public string Guid { get; set; }

        public PostLocationImage Snapshot { get; set; }

        public string SnapshotCachePath { get; set; }

        /// <summary>
        /// Nullable, so a missing index stays null instead of reading as 0.
        /// </summary>
        public int? Index { get; set; }

        public BoxCommentLocationModel_Vector3d ViewPoint { get; set; }

        public BoxCommentLocationModel_Vector3d Direction { get; set; }

        public BoxCommentLocationModel_Vector3d UpVector { get; set; }

        public double? AspectRatio { get; set; }

        /// <summary>
        /// Unlike AspectRatio and ViewToWorldScale this is not nullable, so an unset value reads as
        /// 0.
        /// </summary>
        public double FieldOfView { get; set; }

        public double? ViewToWorldScale { get; set; }

        public BoxCommentLocationModel_ProjectionType CameraProjectionType { get; set; }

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
