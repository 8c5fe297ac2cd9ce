/*
 * Plain data record for one clash result: its identity, author, status, the building it belongs
 * to, and the saved view locations attached to it.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models;

namespace Calbedex.Plugins.Core.Comments.Models.Clash
{
    public class ClashResultModel
    {
        /// <summary>
        /// This list starts out empty, so callers can add locations without a null check; the other
        /// reference fields start as null.
        /// </summary>
        public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
        public string Description;
        public string ClashGuid;
        public string ClashName;
        public DateTime CreationDate;
        public string CreationAuthor;
        public string LocationName;
        public EntityId BuildingBase;
        public EntityId BuildingID;
        public string ApprovedBy;
        public string AssingedTo;
        public ClashResultStatus ClashStatus;
    }
}
