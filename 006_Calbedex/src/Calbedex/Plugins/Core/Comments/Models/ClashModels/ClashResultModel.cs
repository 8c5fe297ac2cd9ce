/*
 * Holds one clash result: its text, creation details, location boxes, building numbers, approval,
 * assignee and status. Location starts as an empty list, so callers can add to it directly.
 */
using Calbedex.Plugins.Core.RPC;
using System;
using System.Collections.Generic;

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

		public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();

		public int BuildingBase;

		public int BuildingID;

		public string ApprovedBy;

		public string AssingedTo;

		public ii ClashStatus;
	}
}
