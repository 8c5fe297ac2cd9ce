/*
 * Holds one clash result as public fields with no behavior; only Location is initialized, so the
 * string fields start as null and CreationDate as DateTime.MinValue until filled.
 */
using System;
using System.Collections.Generic;

using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Comments.Models.ClashModels;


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
        public BoxClashStatus ClashStatus;
        /// <summary>
        /// Starts as an empty list so that locations can be added directly.
        /// </summary>
        public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
    }
}
