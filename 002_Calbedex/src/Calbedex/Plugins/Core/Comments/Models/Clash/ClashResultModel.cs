using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models.Clash
{
    /// <summary>
    /// Model for a Clash
    /// Contains all the information about a particular Clash between two objects.
    /// </summary>
    public class ClashResultModel
    {
        /// <summary>
        /// A short description of this clash.
        /// </summary>
        public string Description;

        /// <summary>
        /// Unique identifier a particular clash (clash guid)
        /// </summary>
        public string ClashGuid;

        /// <summary>
        /// The name of the clash.
        /// </summary>
        public string ClashName;

        /// <summary>
        /// Timestamp for the creation of the clash
        /// </summary>
        public DateTime CreationDate;

        /// <summary>
        /// Who created the clash
        /// </summary>
        public string CreationAuthor;

        /// <summary>
        /// Name of the building component where the clash was detected.
        /// </summary>
        public string LocationName;

        /// <summary>
        /// The building uniqueID upon which the clash was performed.
        /// </summary>
        public BimBuildingId BuildingBase;

        /// <summary>
        /// The building uniqueID that was checked against a base.
        /// </summary>
        public BimBuildingId BuildingID;

        /// <summary>
        /// The approver of this clash
        /// </summary>
        public string ApprovedBy;

        /// <summary>
        /// A user that is tasked to resolve the clash
        /// </summary>
        public string AssingedTo;

        /// <summary>
        /// The current status of this clash regarding disciplines resolving it
        /// </summary>
        public ClashResultStatus ClashStatus;

        /// <summary>
        /// Saved camera views for this clash, each a BoxCommentLocationModel. The field starts as
        /// an empty list when the object is constructed, so views can be added straight away
        /// without creating the list first. This differs from the optional lists on
        /// BoxCommentLocationModel, which have no initializer and stay null until set. Because this
        /// is a public field, callers can still assign null to it later.
        /// </summary>
        public List<BoxCommentLocationModel> Location =
            new List<BoxCommentLocationModel>();
    }
}
