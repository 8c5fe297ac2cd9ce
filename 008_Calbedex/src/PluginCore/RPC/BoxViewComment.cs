/*
 * Gathers everything about one comment in one object: text, the chosen responsible person and
 * group, notified users, two status values, a deadline, photos, properties, markups, links,
 * locations and several IDs. Each property only stores and returns its backing field, with no
 * checks. The class enforces no rule between its members, and callers may fill them in any order.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxViewComment
    {
        private string title;

        private string description;

        /// <summary>
        /// SelectedResponsible and SelectedResponsibleGroup are set independently, and nothing here
        /// keeps the person inside the group's Responsibles list.
        /// </summary>
        private BoxReviewFlowResponsible selectedResponsible;

        private BoxCommentResponsibleGroup selectedResponsibleGroup;

        private List<BoxCommentNotifiedUser> notifiedUsers;

        /// <summary>
        /// Status and BoxCommentStatus are separate fields of different types, and setting one
        /// leaves the other unchanged.
        /// </summary>
        private CommentGroupFlowStatusTypeEnum status;

        private WEB_CommentStatus boxCommentStatus;

        /// <summary>
        /// Null is allowed and distinct from any date. The value is stored as given, with no
        /// time-zone conversion.
        /// </summary>
        private DateTime? deadline;

        /// <summary>
        /// All list fields start null, not empty, so readers must check before iterating. The
        /// setters keep the caller's list instance.
        /// </summary>
        private List<PostTaskPhoto> photos;

        private List<Property> properties;

        private List<DrawingMarkup> markups;

        private List<WEB_TaskLinkItem> linkedComments;

        /// <summary>
        /// AddedCommentLinks and RemovedCommentLinks hold plain ints apart from LinkedComments.
        /// Nothing here applies them to that list or stops one number from appearing in both.
        /// </summary>
        private List<int> addedCommentLinks;

        private List<int> removedCommentLinks;

        private List<BoxCommentLocationModel> locations;

        private string locationName;

        /// <summary>
        /// A plain int, so it reads 0 until set, unlike the nullable PackageID, CommentID and
        /// TypeID, which read null.
        /// </summary>
        private int areaFileRevisionID;

        private int? packageID;

        /// <summary>
        /// Stored as a string, with no format check on the value.
        /// </summary>
        private string bcfGuid;

        private string bCFFilename;

        private int? commentID;

        /// <summary>
        /// A plain bool, so it reads false until a caller sets it.
        /// </summary>
        private bool fromRevit;

        private int? typeID;

        public string Title
        {
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
        }

        public string Description
        {
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

        public BoxReviewFlowResponsible SelectedResponsible
        {
			get
			{
				return selectedResponsible;
			}
			set
			{
				selectedResponsible = value;
			}
        }

        public BoxCommentResponsibleGroup SelectedResponsibleGroup
        {
			get
			{
				return selectedResponsibleGroup;
			}
			set
			{
				selectedResponsibleGroup = value;
			}
        }

        public List<BoxCommentNotifiedUser> NotifiedUsers
        {
			get
			{
				return notifiedUsers;
			}
			set
			{
				notifiedUsers = value;
			}
        }

        public CommentGroupFlowStatusTypeEnum Status
        {
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
        }

        public WEB_CommentStatus BoxCommentStatus
        {
			get
			{
				return boxCommentStatus;
			}
			set
			{
				boxCommentStatus = value;
			}
        }

        public DateTime? Deadline
        {
			get
			{
				return deadline;
			}
			set
			{
				deadline = value;
			}
        }

        public List<PostTaskPhoto> Photos
        {
			get
			{
				return photos;
			}
			set
			{
				photos = value;
			}
        }

        public List<Property> Properties
        {
			get
			{
				return properties;
			}
			set
			{
				properties = value;
			}
        }

        public List<DrawingMarkup> Markups
        {
			get
			{
				return markups;
			}
			set
			{
				markups = value;
			}
        }

        public List<WEB_TaskLinkItem> LinkedComments
        {
			get
			{
				return linkedComments;
			}
			set
			{
				linkedComments = value;
			}
		}

        public List<int> AddedCommentLinks
        {
			get
			{
				return addedCommentLinks;
			}
			set
			{
				addedCommentLinks = value;
			}
        }

        public List<int> RemovedCommentLinks
        {
			get
			{
				return removedCommentLinks;
			}
			set
			{
				removedCommentLinks = value;
			}
        }

        public List<BoxCommentLocationModel> Locations
        {
			get
			{
				return locations;
			}
			set
			{
				locations = value;
			}
        }

        public string LocationName
        {
			get
			{
				return locationName;
			}
			set
			{
				locationName = value;
			}
        }

        public int AreaFileRevisionID
        {
			get
			{
				return areaFileRevisionID;
			}
			set
			{
				areaFileRevisionID = value;
			}
        }

        public int? PackageID
        {
			get
			{
				return packageID;
			}
			set
			{
				packageID = value;
			}
        }

        public string BcfGuid
        {
			get
			{
				return bcfGuid;
			}
			set
			{
				bcfGuid = value;
			}
		}

        public string BCFFilename
        {
			get
			{
				return bCFFilename;
			}
			set
			{
				bCFFilename = value;
			}
        }

        public int? CommentID
        {
			get
			{
				return commentID;
			}
			set
			{
				commentID = value;
			}
        }

        public bool FromRevit
        {
			get
			{
				return fromRevit;
			}
			set
			{
				fromRevit = value;
			}
        }

        public int? TypeID
        {
			get
			{
				return typeID;
			}
			set
			{
				typeID = value;
			}
        }
    }
}
