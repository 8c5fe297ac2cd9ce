/*
 * Holds one clash result as public fields: its name, text, creator, buildings, approver, assignee
 * and status, plus the saved view locations that go with it.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models.Clash
{
    public class ClashResultModel
    {
        public string Description;
        public string ClashGuid;
        public string ClashName;
        public DateTime CreationDate;
        public string CreationAuthor;
        public string LocationName;
        public BimBuildingId BuildingBase;
        public BimBuildingId BuildingID;
        public string ApprovedBy;
        public string AssingedTo;
        public ClashResultStatus ClashStatus;
        /// <summary>
        /// Starts as an empty list rather than null, so locations can be added at once.
        /// </summary>
        public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
    }
}
