/*
 * Holds the full state of one comment: title and description, the chosen responsible and
 * responsible group, notified users, two status values, deadline, photos, properties, markups,
 * linked comments, locations, the file revision and package it belongs to, and BCF identifiers.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxViewComment
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public BoxReviewFlowResponsible SelectedResponsible { get; set; }
        public BoxCommentResponsibleGroup SelectedResponsibleGroup { get; set; }
        public List<BoxCommentNotifiedUser> NotifiedUsers { get; set; }
        /// <summary>
        /// Two status values sit side by side, one of type CommentGroupFlowStatusTypeEnum and one
        /// of type WEB_CommentStatus.
        /// </summary>
        public CommentGroupFlowStatusTypeEnum Status { get; set; }
        public WEB_CommentStatus BoxCommentStatus { get; set; }
        public DateTime? Deadline { get; set; }
        public List<PostTaskPhoto> Photos { get; set; }
        public List<Property> Properties { get; set; }
        public List<DrawingMarkup> Markups { get; set; }
        public List<WEB_TaskLinkItem> LinkedComments { get; set; }
        /// <summary>
        /// Link changes are held as two plain integer lists, next to the full list of linked items
        /// in LinkedComments.
        /// </summary>
        public List<int> AddedCommentLinks { get; set; }
        public List<int> RemovedCommentLinks { get; set; }
        public List<BoxCommentLocationModel> Locations { get; set; }
        public string LocationName { get; set; }
        public int AreaFileRevisionID { get; set; }
        public int? PackageID { get; set; }
        public string BcfGuid { get; set; }
        public string BCFFilename { get; set; }
        /// <summary>
        /// Nullable, so the object can describe a comment that has no ID; AreaFileRevisionID is a
        /// plain int and defaults to 0.
        /// </summary>
        public int? CommentID { get; set; }
        public bool FromRevit { get; set; }
        public int? TypeID { get; set; }
    }
}
