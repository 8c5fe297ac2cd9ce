/*
 * Holds one clash record with text details, author, creation time, locations, photos, building IDs
 * and status.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC.Models.ClashModels
{
	public class ClashResult
	{
		public string Description = null;
		public string ClashGuid = null;
		public string ClashName = null;
		/// <summary>
		/// new DateTime() is DateTime.MinValue until a real time is assigned.
		/// </summary>
		public DateTime CreationDate = new DateTime();
		public string CreationAuthor = null;
		public List<LocationModel> Location = null;
		public List<PostTaskPhoto> Photo = null;
		public string LocationName = null;
		public ProjectSetting boxCommentProjectSetting = null;
		public int BuildingBase;
		public int BuildingID;
		public string ApprovedBy;
		public string AssingedTo;
		public ClashResultStatus ClashStatus;
		/// <summary>
		/// Replaces the null field initializers, so Location and Photo start as empty lists.
		/// </summary>
		public ClashResult() {
			Location = new List<LocationModel>();
			Photo = new List<PostTaskPhoto>();
		}
	}
}
