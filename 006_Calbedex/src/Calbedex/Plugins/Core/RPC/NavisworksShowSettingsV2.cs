/*
 * Plain data classes with only auto-properties and no logic. They carry upload settings, upload
 * listings, per-upload metadata, and a saved view state with camera, clipping, selection and
 * coloring data. Members marked DataMember(IsRequired = false) are declared optional for
 * data-contract serialization. No list property is initialized, so each one is null until it is
 * assigned.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADSettings
    {
        public EntityId ProjectID { get; set; }

        public bool HasBoxPage { get; set; }

        public bool UploadAllHiddden { get; set; }

        public bool BoxUploadRequired { get; set; }
        /// <summary>
        /// Only the attributed members here are flagged as optional; ProjectID and the other flags
        /// carry no attribute.
        /// </summary>
        [DataMember(IsRequired = false)] public bool ShowUploadLogTextBox { get; set; }
        [DataMember(IsRequired = false)] public bool ShowPackages { get; set; }
        /// <summary>
        /// Drawing and model extensions are kept in separate lists, and this class does not fix the
        /// format of their entries.
        /// </summary>
        public List<string> AllowedDrawingExtension { get; set; }
        
        public List<string> AllowedModelExtension { get; set; }
    }
    public class BoxCADUploadData
    {
        public List<BoxCADColumn> Columns { get; set; }
        public List<BoxCADFolder> Folders { get; set; }
        public List<BoxCADFile> Files { get; set; }
        /// <summary>
        /// ShowStatusColumn, PackageUploadItems and PackageRequired are optional, unlike Columns,
        /// Folders and Files.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn { get; set; }
        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get; set; }
        [DataMember(IsRequired = false)]
        public bool PackageRequired { get; set; }
    }

    public class BoxCommentLocationModel
    {
        public String Guid { get; set; }

        public PostLocationImage Snapshot { get; set; }

        public string SnapshotCachePath { get; set; }

        /// <summary>
        /// Nullable numbers such as Index, BuildingID and BuildingBaseID use null for "not set",
        /// which is distinct from 0.
        /// </summary>
        public int? Index { get; set; }

        public ProgressTracker ViewPoint { get; set; }

        public ProgressTracker Direction { get; set; }

        public ProgressTracker UpVector { get; set; }

        [DataMember(IsRequired = false)]
        public double? AspectRatio { get; set; }

        /// <summary>
        /// FieldOfView is not nullable, so an unset value reads as 0.0, while AspectRatio and
        /// ViewToWorldScale can be null.
        /// </summary>
        public double FieldOfView { get; set; }

        public double? ViewToWorldScale { get; set; }

        public CameraProjectionTypeEnum CameraProjectionType { get; set; }

        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
        /// <summary>
        /// SelectedElements and PeelingElements share one component type, so both lists use the
        /// same three identifiers per element.
        /// </summary>
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }
        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }
        public bool ElementsDefaultHidden { get; set; }
        public string ExcessiveBCFComponentsMessage { get; set; }
        public int? BuildingID { get; set; }
        public int? BuildingBaseID { get; set; }
        [DataMember(IsRequired = false)]
        public string BranchName { get; set; }
        public ViewLocationState LocationState { get; set; }
    }
    public class BoxCommentLocationModelClippingPlane
    {
        public ProgressTracker Location { get; set; }
        public ProgressTracker Direction { get; set; }
    }
    public class BoxCommentLocationModelColoring
    {
        /// <summary>
        /// Only AuthoringToolID is optional here; the Color string is stored as given, with no
        /// format check in this class.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string AuthoringToolID { get; set; }
        public string IfcGuid { get; set; }
        public string Color { get; set; }
    }
    public class BoxCommentLocationModelComponent
    {
        [DataMember(IsRequired = false)] public string AuthoringToolID { get; set; }
        public string IfcGuid { get; set; }
        public string UniqueID { get; set; }
    }

    public class BoxUploadMetaData
    {
        public string Filename { get; set; }
        /// <summary>
        /// Each reference ID is nullable, so an upload can leave out its master, area file, folder,
        /// status code, log or package.
        /// </summary>
        public EntityId? MasterID { get; set; }
        [DataMember(IsRequired = false)]
        public EntityId? AreaFileID { get; set; }
        public EntityId? FolderID { get; set; }
        public List<KeyValueRPC_IDString> Properties { get; set; }
        [DataMember(IsRequired = false)]
        public EntityId? StatusCodeID { get; set; }
        [DataMember(IsRequired = false)]
        public String DbePdfFilePath { get; set; }
        [DataMember(IsRequired = false)]
        public EntityId? UploadLogID { get; set; }
        [DataMember(IsRequired = false)]
        public EntityId? SelectedPackageID { get; set; }
    }
}
