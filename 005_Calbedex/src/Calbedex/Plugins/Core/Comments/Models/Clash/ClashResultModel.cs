/*
 * Holds one clash result as public fields: its identity, author, creation time, status, assignees
 * and the building it belongs to, plus the saved views attached to it.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models;

namespace Calbedex.Plugins.Core.Comments.Models.Clash
{
    public class ClashResultModel
    {
        public string Description;
        public string ClashGuid;
        public string ClashName;

        public DateTime CreationDate;
        public string CreationAuthor;

        /// <summary>
        /// Starts as an empty list, so callers can add views without a null check.
        /// </summary>
        public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
        public string LocationName;
        public EntityId BuildingBase;
        public EntityId BuildingID;
        public string ApprovedBy;
        public string AssingedTo;
        public ClashResultStatus ClashStatus;
    }
}
