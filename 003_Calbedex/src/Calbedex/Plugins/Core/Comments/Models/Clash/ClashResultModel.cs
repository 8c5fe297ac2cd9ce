/*
 * Public-field record of one clash result, with its status, approver, assignee, building
 * identifiers and saved views. Unlike the other fields, Location starts as an empty list, so it is
 * not null unless reassigned.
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
        public EntityId BuildingBase;
        public EntityId BuildingID;
        public String ApprovedBy;
        public String AssingedTo;
        public ClashResultStatus ClashStatus;
        public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
    }

}
