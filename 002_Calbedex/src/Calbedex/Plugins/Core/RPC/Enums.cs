/*
 * Declares RPC data classes made only of auto-properties, with no methods. One group carries CAD
 * upload settings, property definitions and the upload's columns, folders, files and packages. The
 * other records a 3D comment location: camera vectors, projection, clipping planes, and which
 * elements are selected, coloured or peeled, through the smaller classes at the end. No property
 * is initialised here, so lists and reference values stay null until a sender sets them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADProperty
    {
        public EntityId PropertyDefinitionMasterID { get; set; }
        public PropertyTypeEnum PropertyType { get; set; }
        public string DummyString { get; set; }
        /// <summary>
        /// Nullable, so a property with no date can leave it unset instead of carrying
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? DummyDateTime { get; set; }
        /// <summary>
        /// Holds the choices for a dropdown-typed property; it is null rather than empty unless the
        /// sender fills it.
        /// </summary>
        public List<string> DropdownValues { get; set; }
        public string PropertyName { get; set; }
    }

    public class BoxCADSettings
    {
        public EntityId ProjectID { get; set; }
        public bool HasBoxPage { get; set; }
        public bool UploadAllHiddden { get; set; }
        public bool BoxUploadRequired { get; set; }

        /// <summary>
        /// IsRequired = false lets a serializer that honours DataMember accept payloads lacking
        /// this member, which then keeps its default of false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowUploadLogTextBox { get; set; }

        [DataMember(IsRequired = false)]
        public bool ShowPackages { get; set; }
        public List<string> AllowedDrawingExtension { get; set; }
        public List<string> AllowedModelExtension { get; set; }
    }

    public class BoxCADUploadData
    {
        public List<BoxCADColumn> Columns { get; set; }
        public List<BoxCADFolder> Folders { get; set; }
        public List<BoxCADFile> Files { get; set; }

        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn { get; set; }

        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get; set; }

        [DataMember(IsRequired = false)]
        public bool PackageRequired { get; set; }
    }

    public class BoxCommentLocationModel
    {
        public string Guid { get; set; }
        public PostLocationImage Snapshot { get; set; }
        public string SnapshotCachePath { get; set; }
        /// <summary>
        /// Nullable, so an unset index stays distinct from index 0.
        /// </summary>
        public int? Index { get; set; }
        public Vector3D ViewPoint { get; set; }
        public Vector3D Direction { get; set; }
        public Vector3D UpVector { get; set; }

        /// <summary>
        /// Optional like ViewToWorldScale, whereas FieldOfView below is a plain double that reads 0
        /// when not sent.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? AspectRatio { get; set; }
        public double FieldOfView { get; set; }
        public double? ViewToWorldScale { get; set; }
        public CameraProjectionTypeEnum CameraProjectionType { get; set; }
        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
        /// <summary>
        /// SelectedElements and PeelingElements share one component type, so each element can be
        /// given by AuthoringToolID, IfcGuid or UniqueID.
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
        public Vector3D Location { get; set; }
        public Vector3D Direction { get; set; }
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
}
