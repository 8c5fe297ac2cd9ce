/*
 * Plain property bags describing a saved comment view of a building model, plus the metadata sent
 * with a file upload. The view covers the camera (viewpoint, direction, up vector, field of view
 * and projection), clipping planes, and selected, coloured and peeled elements. The location model
 * holds no logic and refers to the clipping-plane, coloring and component classes through lists,
 * which stay null until assigned. Nullable numeric properties let an unset value be told apart
 * from zero.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
#pragma warning disable 1591
    public class BoxCommentLocationModel
	{
		public string Guid {get; set;}

        public PostLocationImage Snapshot { get; set; }

        public string SnapshotCachePath { get; set; }

        /// <summary>
        /// Nullable, so null means no index was supplied, as distinct from position 0.
        /// </summary>
        public int? Index {get; set;}

        public HostRotator ViewPoint {get; set;}

        public HostRotator Direction { get; set; }

        public HostRotator UpVector { get; set; }

        /// <summary>
        /// Nullable and marked as not required, so a payload may leave the aspect ratio out,
        /// whereas FieldOfView below is a plain double that falls back to 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? AspectRatio { get; set; }

        public double FieldOfView { get; set; }

        public double? ViewToWorldScale {get; set;}

        public CameraProjectionTypeEnum CameraProjectionType { get; set; }

        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }

        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }

        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }

		public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }
	
		public bool ElementsDefaultHidden {get; set;}
		
		public string ExcessiveBCFComponentsMessage {get; set;}

		public int? BuildingID { get; set; }

		public int? BuildingBaseID { get; set; }

        [DataMember(IsRequired = false)]
        public string BranchName { get; set; }

        public ViewLocationState LocationState { get; set; }
    }

    public class BoxCommentLocationModelClippingPlane
    {
        public HostRotator Location { get; set; }

        public HostRotator Direction { get; set; }
    }

    public class BoxCommentLocationModelColoring
    {
        [DataMember(IsRequired = false)]
        public string AuthoringToolID { get; set; }

        public string IfcGuid { get; set; }

        public string Color { get; set; }
    }

    public class BoxCommentLocationModelComponent
    {
        [DataMember(IsRequired = false)]
        public string AuthoringToolID { get; set; }

        public string IfcGuid { get; set; }

        public string UniqueID { get; set; }
    }

    #region BoxUploadMetaData

    /// <summary>
    /// Describes where an uploaded file is filed and what accompanies it; every ID here is
    /// nullable, so unset references stay null rather than becoming 0.
    /// </summary>
    public class BoxUploadMetaData
    {
        /// <summary>
        /// File name of the file.
        /// </summary>
        public string Filename { get; set; }

        public int? MasterID { get; set; }

        [DataMember(IsRequired = false)]
        public int? AreaFileID { get; set; }

        /// <summary>
        /// ID of the folder the file should go in.
        /// </summary>
        public int? FolderID { get; set; }

        public List<KeyValueRPC_IDString> Properties { get; set; }

        [DataMember(IsRequired = false)]
        public int? StatusCodeID { get; set; }

        [DataMember(IsRequired = false)]
        public string DbePdfFilePath { get; set; }

        [DataMember(IsRequired = false)]
        public int? UploadLogID { get; set; }

        [DataMember(IsRequired = false)]
        public int? SelectedPackageID { get; set; }
    }

    #endregion
}
