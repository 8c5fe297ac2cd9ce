/*
 * Plain data holders for a saved comment view location: camera placement, clipping planes,
 * selected, coloured and peeling elements, and building and branch identifiers. None of the
 * classes has logic. The main model owns lists of the three small helper types declared after it.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxCommentLocationModel
    {
        public string Guid { get; set; }
        public PostLocationImage Snapshot { get; set; }
        public string SnapshotCachePath { get; set; }
        public int? Index { get; set; }

        public PostLocationPoint ViewPoint { get; set; }
        public PostLocationPoint Direction { get; set; }
        public PostLocationPoint UpVector { get; set; }
        public double? AspectRatio { get; set; }
        /// <summary>
        /// Unlike AspectRatio and ViewToWorldScale, this is not nullable, so an unset value reads
        /// as 0 rather than null.
        /// </summary>
        public double FieldOfView { get; set; }
        public double? ViewToWorldScale { get; set; }

        public PostLocationCameraProjectionType CameraProjectionType { get; set; }

        /// <summary>
        /// None of the list properties is created here, so each one is null until assigned and
        /// readers must handle null as well as empty.
        /// </summary>
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }
        /// <summary>
        /// Peeling elements use the same component type as SelectedElements, with three string
        /// identifiers per element.
        /// </summary>
        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }
        public bool ElementsDefaultHidden { get; set; }

        public string ExcessiveBcfComponentsMessage { get; set; }

        
        /// <summary>
        /// These ids are nullable, so a location can exist without any building reference.
        /// </summary>
        public int? BuildingId { get; set; }
        public int? BuildingBaseId { get; set; }
        public string BranchName { get; set; }

        public ViewLocationState LocationState { get; set; }
    }

    public class BoxCommentLocationModelClippingPlane
    {
        public PostLocationPoint Location { get; set; }
        public PostLocationPoint Direction { get; set; }
    }

    public class BoxCommentLocationModelColoring
    {
        public string AuthoringToolId { get; set; }
        public string IfcGuid { get; set; }
        public string Color { get; set; }
    }

    public class BoxCommentLocationModelComponent
    {
        public string AuthoringToolId { get; set; }
        public string IfcGuid { get; set; }
        public string UniqueId { get; set; }
    }
}
