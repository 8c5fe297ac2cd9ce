/*
 * Holds a comment as it is viewed and edited: text, the chosen responsible and group, notified
 * users, two status values, deadline, attachments, markups, links, locations and origin
 * identifiers, each a get/set property over a private field.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxViewComment
    {
        string title;
        string description;
        BoxReviewFlowResponsible selectedResponsible;
        BoxCommentResponsibleGroup selectedResponsibleGroup;
        List<BoxCommentNotifiedUser> notifiedUsers;
        /// <summary>
        /// Status and BoxCommentStatus are separate fields of different types, and setting one does
        /// not update the other.
        /// </summary>
        CommentGroupFlowStatusTypeEnum status;
        WEB_CommentStatus boxCommentStatus;
        /// <summary>
        /// A null deadline means none is set; any DateTime is stored exactly as assigned.
        /// </summary>
        System.Nullable<System.DateTime> deadline;
        List<PostTaskPhoto> photos;
        List<Property> properties;
        List<DrawingMarkup> markups;
        /// <summary>
        /// LinkedComments holds full link items, while the two int lists below carry changes as
        /// separate added and removed sets; nothing here keeps the three in step, and the same int
        /// may appear in both lists.
        /// </summary>
        List<WEB_TaskLinkItem> linkedComments;
        List<int> addedCommentLinks;
        List<int> removedCommentLinks;
        List<BoxCommentLocationModel> locations;
        string locationName;
        /// <summary>
        /// Unlike the nullable IDs below, this int cannot express absence and reads 0 when never
        /// set, so 0 and an unset value look the same.
        /// </summary>
        int areaFileRevisionID;
        int? packageID;
        string bcfGuid;
        string bcfFilename;
        /// <summary>
        /// Null here tells a comment with no ID apart from one that has an ID; nothing in this
        /// class assigns it.
        /// </summary>
        int? commentID;
        /// <summary>
        /// Defaults to false when never set.
        /// </summary>
        bool fromRevit;
        int? typeID;
        
        public string Title { get => title; set => title = value; }
        public string Description { get => description; set => description = value; }
        public BoxReviewFlowResponsible SelectedResponsible { get => selectedResponsible; set => selectedResponsible = value; }
        public BoxCommentResponsibleGroup SelectedResponsibleGroup { get => selectedResponsibleGroup; set => selectedResponsibleGroup = value; }
        public List<BoxCommentNotifiedUser> NotifiedUsers { get => notifiedUsers; set => notifiedUsers = value; }
        public CommentGroupFlowStatusTypeEnum Status { get => status; set => status = value; }
        public WEB_CommentStatus BoxCommentStatus { get => boxCommentStatus; set => boxCommentStatus = value; }
        public System.Nullable<System.DateTime> Deadline { get => deadline; set => deadline = value; }
        public List<PostTaskPhoto> Photos { get => photos; set => photos = value; }
        public List<Property> Properties { get => properties; set => properties = value; }
        public List<DrawingMarkup> Markups { get => markups; set => markups = value; }
        public List<WEB_TaskLinkItem> LinkedComments { get => linkedComments; set => linkedComments = value; }
        public List<int> AddedCommentLinks { get => addedCommentLinks; set => addedCommentLinks = value; }
        public List<int> RemovedCommentLinks { get => removedCommentLinks; set => removedCommentLinks = value; }
        public List<BoxCommentLocationModel> Locations { get => locations; set => locations = value; }
        public string LocationName { get => locationName; set => locationName = value; }
        public int AreaFileRevisionID { get => areaFileRevisionID; set => areaFileRevisionID = value; }
        public int? PackageID { get => packageID; set => packageID = value; }
        public string BcfGuid { get => bcfGuid; set => bcfGuid = value; }
        public string BCFFilename { get => bcfFilename; set => bcfFilename = value; }
        public int? CommentID { get => commentID; set => commentID = value; }
        public bool FromRevit { get => fromRevit; set => fromRevit = value; }
        public int? TypeID { get => typeID; set => typeID = value; }
    }
}
