/*
 * Plain data classes with only public get/set properties and no behaviour: settings and listings
 * for uploading CAD files to Box, the saved view state behind a Box comment, and the users and
 * project tied to a comment. BoxCommentLocationModel holds lists of the clipping-plane, component
 * and colouring classes defined here. The only link between the classes is that nesting; they
 * share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CommentViewModel.Box.Model;
using Newtonsoft.Json;
using CommentViewModel.Server.Route;

namespace PluginCore.RPC
{
    /// <summary>
    /// The bool properties are false and the int property is 0 until set, so a caller can't tell a
    /// missing value from a real false or zero.
    /// </summary>
    public class BoxCADSettings
    {
        public int ProjectID { get; set; }
        public bool HasBoxPage { get; set; } 
        public bool UploadAllHiddden { get; set; }
        public bool BoxUploadRequired { get; set; } 

        [DataMember(IsRequired =false)]
        public bool ShowUploadLogTextBox { get; set; }

        [DataMember(IsRequired = false)]
        public bool ShowPackages { get; set; }
        /// <summary>
        /// Both extension lists are null until assigned, so code reading them must handle null as
        /// well as empty.
        /// </summary>
        public List<String> AllowedDrawingExtension { get; set; } 
        public List<String> AllowedModelExtension { get; set; }  
    }

    public class BoxCADUploadData
    {
        /// <summary>
        /// Columns, Folders and Files are separate lists that start as null, and nothing here links
        /// a file to its folder or column.
        /// </summary>
        public List<BoxCADColumn> Columns { get; set; }
        public List<BoxCADFolder> Folders { get; set; }
        public List<BoxCADFile> Files { get; set; }

        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn { get; set; } 

        [DataMember(IsRequired =false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get; set; }

        [DataMember(IsRequired = false)]
        public bool PackageRequired { get; set; }
    }

    public class BoxCommentLocationModel
    {
        public ViewLocationState LocationState { get; set; }
        public string Guid { get; set; }
        public PostLocationImage Snapshot { get; set; }
        public string SnapshotCachePath { get; set; }  // The file path where user's Box comment snapshot image cached.


        /// <summary>
        /// Index, AspectRatio and ViewToWorldScale are nullable and stay null when unset, while
        /// FieldOfView below is a plain double that reads 0.
        /// </summary>
        public Int32? Index { get; set; }
        public vl ViewPoint { get; set; }
        public vl Direction { get; set; }
        public vl UpVector { get; set; }

        [DataMember(IsRequired = false)]
        public double? AspectRatio { get; set; }
        public double FieldOfView { get; set; }
        public double? ViewToWorldScale { get; set; }
        public CameraProjectionTypeEnum CameraProjectionType { get; set; }

        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
        /// <summary>
        /// SelectedElements and PeelingElements share the component type, so the same element can
        /// appear in both lists.
        /// </summary>
        public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }
        public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }
        public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }

        public bool ElementsDefaultHidden { get; set; }
        public string ExcessiveBCFComponentsMessage { get; set; }
        public Int32? BuildingID { get; set; }
        public Int32? BuildingBaseID { get; set; }
    }

    public class BoxCommentLocationModelClippingPlane
    {
        public vl Location { get; set; }
        public vl Direction { get; set; }
    }

    public class BoxCommentLocationModelColoring
    {
        [DataMember(IsRequired = false)]
        public String AuthoringToolID { get; set; }
        /// <summary>
        /// Each colouring entry names one element by IfcGuid and, optionally, by AuthoringToolID,
        /// and Color is kept as an unparsed string.
        /// </summary>
        public String IfcGuid { get; set; }
        public String Color { get; set; }
    }

    public class BoxCommentLocationModelComponent
    {
        [DataMember(IsRequired = false)]
        public String AuthoringToolID { get; set; }
        public String IfcGuid { get; set; }
        public String UniqueID { get; set; }
    }

    public class BoxCommentNotifiedUser
    {
        public Int32 SiteUserID { get; set; }
        public String Name { get; set; }
        public String Company { get; set; }
        public String Email { get; set; }
    }


    public class BoxCommentProjectSetting
    {
        public string ProjectName { get; set; }
        /// <summary>
        /// ProjectID is nullable here but a plain int in BoxCADSettings, where an unset value reads
        /// as 0.
        /// </summary>
        public Int32? ProjectID { get; set; }


        public Int32? SiteRightID { get; set; }
        public Int32? SiteID { get; set; }

        [DataMember(IsRequired = false)]
        public bool HasFreeBIM { get; set; }

        [DataMember(IsRequired =false)]
        public bool IsFavorited { get; set; }

        [DataMember(IsRequired = false)]
        public string PhotoURL { get; set; }
    }
}
