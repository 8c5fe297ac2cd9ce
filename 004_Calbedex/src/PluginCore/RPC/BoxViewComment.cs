/*
 * Gathers the data for a single comment: title, description, chosen responsible and group,
 * notified users, two status values, deadline, photos, properties, markups, links, locations, and
 * IDs for revision, package, comment and type. It links the other types by holding one
 * BoxReviewFlowResponsible and one BoxCommentResponsibleGroup, whose own Responsibles list holds
 * further entries. Every member is a stored value, so no property keeps any other in step.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PluginCore.RPC
{
    public class BoxViewComment
    {
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        /// <summary>
        /// Held apart from SelectedResponsibleGroup, and nothing here checks that this entry
        /// appears in that group's Responsibles list.
        /// </summary>
        private BoxReviewFlowResponsible _SelectedResponsible;
        public BoxReviewFlowResponsible SelectedResponsible
        {
            get { return _SelectedResponsible; }
            set { _SelectedResponsible = value; }
        }
        private BoxCommentResponsibleGroup _SelectedResponsibleGroup;
        public BoxCommentResponsibleGroup SelectedResponsibleGroup
        {
            get { return _SelectedResponsibleGroup; }
            set { _SelectedResponsibleGroup = value; }
        }
        private List<BoxCommentNotifiedUser> _NotifiedUsers;
        public List<BoxCommentNotifiedUser> NotifiedUsers
        {
            get { return _NotifiedUsers; }
            set { _NotifiedUsers = value; }
        }
        /// <summary>
        /// Status and BoxCommentStatus are separate fields of different types, so setting one
        /// leaves the other as it was, and both read as the enum value 0 until set.
        /// </summary>
        private CommentGroupFlowStatusTypeEnum _Status;
        public CommentGroupFlowStatusTypeEnum Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private WEB_CommentStatus _BoxCommentStatus;
        public WEB_CommentStatus BoxCommentStatus
        {
            get { return _BoxCommentStatus; }
            set { _BoxCommentStatus = value; }
        }
        /// <summary>
        /// Null until a deadline is assigned.
        /// </summary>
        private Nullable<DateTime> _Deadline;
        public Nullable<DateTime> Deadline
        {
            get { return _Deadline; }
            set { _Deadline = value; }
        }
        private List<PostTaskPhoto> _Photos;
        public List<PostTaskPhoto> Photos
        {
            get { return _Photos; }
            set { _Photos = value; }
        }
        private List<Property> _Properties;
        public List<Property> Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }
        private List<DrawingMarkup> _Markups;
        public List<DrawingMarkup> Markups
        {
            get { return _Markups; }
            set { _Markups = value; }
        }
        /// <summary>
        /// LinkedComments holds link items, while the two int lists below hold only IDs. All three
        /// are set independently and each starts null, so callers assign them before adding.
        /// </summary>
        private List<WEB_TaskLinkItem> _LinkedComments;
        public List<WEB_TaskLinkItem> LinkedComments
        {
            get { return _LinkedComments; }
            set { _LinkedComments = value; }
        }
        private List<int> _AddedCommentLinks;
        public List<int> AddedCommentLinks
        {
            get { return _AddedCommentLinks; }
            set { _AddedCommentLinks = value; }
        }
        private List<int> _RemovedCommentLinks;
        public List<int> RemovedCommentLinks
        {
            get { return _RemovedCommentLinks; }
            set { _RemovedCommentLinks = value; }
        }
        private List<BoxCommentLocationModel> _Locations;
        public List<BoxCommentLocationModel> Locations
        {
            get { return _Locations; }
            set { _Locations = value; }
        }
        private string _LocationName;
        public string LocationName
        {
            get { return _LocationName; }
            set { _LocationName = value; }
        }

        /// <summary>
        /// A plain int, so an unset revision reads 0, whereas PackageID, CommentID and TypeID are
        /// nullable and read null when unset.
        /// </summary>
        private int _AreaFileRevisionID;
        public int AreaFileRevisionID
        {
            get { return _AreaFileRevisionID; }
            set { _AreaFileRevisionID = value; }
        }

        private Nullable<int> _PackageID;
        public Nullable<int> PackageID
        {
            get { return _PackageID; }
            set { _PackageID = value; }
        }

        /// <summary>
        /// Independent of BCFFilename, so either string may be set or null on its own.
        /// </summary>
        private string _BcfGuid;
        public string BcfGuid
        {
            get { return _BcfGuid; }
            set { _BcfGuid = value; }
        }

        private string bCFFilename;
        public string BCFFilename
        {
            get { return bCFFilename; }
            set { bCFFilename = value; }
        }


        /// <summary>
        /// Nullable, so a comment view built without an ID keeps null rather than 0.
        /// </summary>
        private Nullable<int> _CommentID;

        public Nullable<int> CommentID
        {
            get { return _CommentID; }
            set { _CommentID = value; }
        }

        /// <summary>
        /// Defaults to false until a caller sets it, and nothing in this class reads it.
        /// </summary>
        private bool _FromRevit;

        public bool FromRevit
        {
            get { return _FromRevit; }
            set { _FromRevit = value; }
        }

        private Nullable<int> _TypeID;

        public Nullable<int> TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }
    }
}
