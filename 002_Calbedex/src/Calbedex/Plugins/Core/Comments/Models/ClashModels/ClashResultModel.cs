/*
 * Carries one clash result as public fields: description, clash id and name, creation date and
 * author, location name, building numbers, approver, assignee, status and a list of comment
 * locations.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Comments.Models.ClashModels
{
    public class ClashResultModel
    {
        public string Description;

        public string ClashGuid;

        public string ClashName;

        public DateTime CreationDate;

        public string CreationAuthor;

        public string LocationName;

        public int BuildingBase;

        public int BuildingID;

        public string ApprovedBy;

        public string AssingedTo;

        public ClashStatus ClashStatus;

        /// <summary>
        /// Starts as an empty list, so it is never null unless it is replaced.
        /// </summary>
        public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
    }
}
