/*
 * Carries one clash result as public fields, linking it to any number of BoxCommentLocationModel
 * locations.
 */
using Calbedex.Plugins.Core.Comments.Models;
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
		public string ApprovedBy;
		public string AssingedTo;
		public ClashResultStatus ClashStatus;
		/// <summary>
		/// Created empty, so callers can add locations without a null check, unlike the lists in
		/// BoxCommentLocationModel.
		/// </summary>
		public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
	}
}
