using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PluginCore.Enums;

namespace PluginCore.RPC
{
    /// <summary>
    /// Groups review-flow responsibles under one type, ID and set of display fields. The
    /// Responsibles list has no initializer, so it stays null until a caller assigns it.
    /// </summary>
    public class BoxCommentResponsibleGroup
    {
        public BoxCommentResponsibleEnum Type { get; set; }
        public Int32 ID { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public List<BoxReviewFlowResponsible> Responsibles { get; set; }
        public Boolean ShowWarning { get; set; }
    }
    /// <summary>
    /// SiteUserID is nullable but GroupID is not, so an entry always has a group number (0 if never
    /// set) but may have no user number.
    /// </summary>
    public class BoxReviewFlowResponsible
    {
        public Boolean IsSpecificPersonInGroup { get; set; }
        public string PrimaryText { get; set; }
        public string SecondaryText { get; set; }
        public Int32? SiteUserID { get; set; }
        public Int32 GroupID { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public Boolean IsProjectPlanningManager { get; set; }
    }
    /// <summary>
    /// Every ID property here is nullable, so null rather than 0 marks an ID that was not supplied.
    /// </summary>
    public class BoxUploadMetaData
    {
        public string Filename { get; set; }
        public Int32? MasterID { get; set; }
        [DataMember(IsRequired = false)]
        public Int32? AreaFileID { get; set; }
        public Int32? FolderID { get; set; }
        public List<KeyValueIntString> Properties { get; set; }

        [DataMember(IsRequired = false)]
        public Int32? StatusCodeID { get; set; }
        [DataMember(IsRequired = false)]
        public string DbePdfFilePath { get; set; }
        [DataMember(IsRequired = false)]
        public int? UploadLogID { get; set; }

        [DataMember(IsRequired = false)]
        public int? SelectedPackageID { get; set; }
        
    }
    /// <summary>
    /// Holds both a single SelectedResponsible and a SelectedResponsibleGroup. Nothing in this
    /// class ties the two together, so either one, or both, can be null.
    /// </summary>
    public class BoxViewComment
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public BoxReviewFlowResponsible SelectedResponsible { get; set; }
        public BoxCommentResponsibleGroup SelectedResponsibleGroup { get; set; }
        public List<BoxCommentNotifiedUser> NotifiedUsers { get; set; }
        public CommentGroupFlowStatusTypeEnum Status { get; set; }
        public WEB_CommentStatus BoxCommentStatus { get; set; }

        /// <summary>
        /// Null when no deadline is set. A DateTime carries a Kind but no time-zone offset.
        /// </summary>
        public DateTime? Deadline { get; set; }
        public List<PostTaskPhoto> Photos { get; set; }
        public List<Property> Properties { get; set; }
        public List<DrawingMarkup> Markups { get; set; }
        public List<WEB_TaskLinkItem> LinkedComments { get; set; }
        /// <summary>
        /// Plain integer lists kept beside LinkedComments. Like every list in this class they start
        /// null, so readers must check before iterating.
        /// </summary>
        public List<Int32> AddedCommentLinks { get; set; }
        public List<Int32> RemovedCommentLinks { get; set; }

        public List<BoxCommentLocationModel> Locations { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Unlike PackageID and CommentID, this ID is non-nullable and reads 0 when never assigned.
        /// </summary>
        public Int32 AreaFileRevisionID { get; set; }
        public Int32? PackageID { get; set; }
        public string BcfGuid { get; set; }
        public string BCFFilename { get; set; }
        public Int32? CommentID { get; set; }
        public bool FromRevit { get; set; }
        public Int32? TypeID { get; set; }
    }
    public class BuildingModelSelection
    {
        public string BuildingModelExternalId { get; set; }
        public Boolean ShowMsgBox { get; set; }
        public string DisplayMessage { get; set; }
        public string Title { get; set; }
    }
    /// <summary>
    /// SiteRightsID is a non-nullable Int32, so an unset value reads as 0 rather than null.
    /// </summary>
    public class BuildingStatus
    {
        public string Name { get; set; }
        public BuildingStatusEnum Status { get; set; }
        public string StatusDetail { get; set; }
        public Int32 SiteRightsID { get; set; }
    }
}
