/*
 * Holds one comment as shown or edited: its title, description, chosen responsible person and
 * group, notified users, deadline, photos, properties, markups, locations and linked comments,
 * plus the area file revision, package and BCF references. The nullable CommentID and TypeID allow
 * a comment with neither set.
 */
namespace PluginCore.RPC
{
    public class BoxViewComment
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public BoxReviewFlowResponsible SelectedResponsible { get; set; }
        public BoxCommentResponsibleGroup SelectedResponsibleGroup { get; set; }
        public System.Collections.Generic.List<BoxCommentNotifiedUser> NotifiedUsers { get; set; }
        /// <summary>
        /// Status and BoxCommentStatus are separate members of different types; setting one does
        /// not change the other.
        /// </summary>
        public CommentGroupFlowStatusTypeEnum Status { get; set; }
        public WEB_CommentStatus BoxCommentStatus { get; set; }
        public System.Nullable<System.DateTime> Deadline { get; set; }
        public System.Collections.Generic.List<PostTaskPhoto> Photos { get; set; }
        public System.Collections.Generic.List<Property> Properties { get; set; }
        public System.Collections.Generic.List<DrawingMarkup> Markups { get; set; }
        public System.Collections.Generic.List<WEB_TaskLinkItem> LinkedComments { get; set; }
        /// <summary>
        /// Plain comment IDs kept apart from LinkedComments, so additions and removals are listed
        /// separately from the current links.
        /// </summary>
        public System.Collections.Generic.List<int> AddedCommentLinks { get; set; }
        public System.Collections.Generic.List<int> RemovedCommentLinks { get; set; }
        public System.Collections.Generic.List<BoxCommentLocationModel> Locations { get; set; }
        public string LocationName { get; set; }
        public int AreaFileRevisionID { get; set; }
        public System.Nullable<int> PackageID { get; set; }
        public string BcfGuid { get; set; }
        public string BCFFilename { get; set; }
        public System.Nullable<int> CommentID { get; set; }
        public bool FromRevit { get; set; }
        public System.Nullable<int> TypeID { get; set; }
    }
}
