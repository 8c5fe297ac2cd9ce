/*
 * Mutable record of one clash result, held in public fields. Location starts as an empty list so
 * callers can add to it at once, while the other reference fields start null.
 */
namespace Calbedex.Plugins.Core.Comments.Models.Clash
{
    using System;
    using System.Collections.Generic;

    public class ClashResultModel
    {
        public string Description;
        public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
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
