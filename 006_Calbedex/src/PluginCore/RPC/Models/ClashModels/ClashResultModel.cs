/*
 * A clash record like ClashResult but with box comment locations and no photos or project setting;
 * its initializer starts Location as an empty list.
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

		public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();

		public string LocationName;

		public int BuildingBase;

		public int BuildingID;

		public string ApprovedBy;

		public string AssingedTo;

		public ClashResultStatus ClashStatus;
	}
}
