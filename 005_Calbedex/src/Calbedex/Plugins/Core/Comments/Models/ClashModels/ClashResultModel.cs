/*
 * Holds one clash result as public fields: text, identifiers, creation details, building numbers,
 * assignees, a status and a list of location models. Only Location starts non-null, as an empty
 * list ready for adds.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models.ClashModels;
using Calbedex.Plugins.Core.RPC;
using System.Xml.Serialization;
using System.Windows.Security;

namespace Calbedex.Plugins.Core.Comments.Models.ClashModels
{
    public class ClashResultModel
    {
        public string Description;
        public string ClashGuid;
        public string ClashName;
        public DateTime CreationDate;
        public string CreationAuthor;
        public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
        public string LocationName;
        public int BuildingBase;
        public int BuildingID;
        public String ApprovedBy;
        public String AssingedTo;
        public ClashStatusEnum ClashStatus;

    }
}
