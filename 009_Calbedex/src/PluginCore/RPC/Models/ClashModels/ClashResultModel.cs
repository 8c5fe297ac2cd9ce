/*
 * Carries the same clash fields as ClashResult, but its locations are BoxCommentLocationModel
 * items and it has no photo list or project setting.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC.Models.ClashModels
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

		public ClashResultStatus ClashStatus;

		/// <summary>
		/// Initialized inline, so Location is an empty list on creation.
		/// </summary>
		public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();
	}
}
